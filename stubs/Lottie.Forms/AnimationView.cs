// Stand-in for Com.Airbnb.Xamarin.Forms.Lottie's Lottie.Forms.AnimationView. Nothing is drawn: PlayAnimation
// records the animation in Played, raises OnPlayAnimation, runs to the end and raises OnFinishedAnimation.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        public static readonly List<string> Played = new List<string>();

        public object Animation { get; set; }
        public bool AutoPlay { get; set; } = true;
        public int RepeatCount { get; set; }
        public float Speed { get; set; } = 1f;
        public float Progress { get; set; }

        public event EventHandler OnPlayAnimation;
        public event EventHandler OnFinishedAnimation;

        public void PlayAnimation()
        {
            lock (Played) Played.Add(Animation?.ToString());
            OnPlayAnimation?.Invoke(this, EventArgs.Empty);
            Progress = 1f;
            OnFinishedAnimation?.Invoke(this, EventArgs.Empty);
        }
    }
}
