using System;
using System.IO;
using Xunit;

namespace RALRIVEL.Tests
{
    public class BenefitsTests
    {
        [Fact]
        public void Explore()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            var log = new System.Text.StringBuilder();
            void Do(string c) { log.AppendLine(">> " + c); log.AppendLine(host.Run(c)); }
            host.LogIn();
            var config = Xamarin.Forms.DependencyService.Get<Interfaces.IConfiguration>();
            config.ApplicationBaseURL = "http://127.0.0.1:1";
            Do("menu");
            Do("tap Benefits");
            config.ApplicationBaseURL = agency.Url;
            Do("answer Try again");
            Do("menu");
            Do("tap Home");
            config.ApplicationBaseURL = "http://127.0.0.1:1";
            Do("menu");
            Do("tap Benefits");
            config.ApplicationBaseURL = agency.Url;
            global::Config.BaseConfiguration.LangNum = 1;
            Do("menu");
            Do("tap Home");
            Do("menu");
            Do("tap Beneficios");
            Do("tap Futuro");
            Do("tap Queso");
            Do("tap Cheese");
            File.WriteAllText("/tmp/benefits/explore.txt", log.ToString());
        }
    }
}
