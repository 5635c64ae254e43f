/*
 * Settings page built in code. The language picker lists LangList with a device-language entry put
 * first, and the environment picker lists each environment code with the matching row of the
 * IConfiguration URL table. Both selected indexes are bound to the view model. The view model can
 * also set them directly through its static OnSetPulldownSelection and OnSetEnvironmentSelection
 * events, which the constructor subscribes to. The effective-date code, version line and Save
 * button are bound the same way.
 */
using System.Linq;
using Config;
using DraviRia.ViewModels;
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// Settings: the language (device language first), in non-production builds the environment,
    /// the effective-date code, the app version and Save. The view model moves the pickers through
    /// its static selection events.
    /// </summary>
    public class BaseSettingsPage : BaseGradientContentPage
    {
        public BaseSettingsPage(IAppContext appContext) : base(appContext)
        {
            this.SetBinding(TitleProperty, "Title");
            // The device entry is prepended, so picker index 0 means the device language and
            // LangList item i sits at index i + 1. For example, LangList [A, B] gives [device, A,
            // B], and index 2 is B. The device entry's caption uses the device language index.
            var language = new Picker { ItemsSource = BaseConfiguration.LangList.Prepend(BaseConfiguration.TextDevice[BaseConfiguration.DevLangNum]).ToList() };
            language.SetBinding(Picker.TitleProperty, "TextSelectLanguage");
            language.SetBinding(Picker.SelectedIndexProperty, "SelectedLangIndex");
            var urls = DependencyService.Get<IConfiguration>().GetListEnvironmentURLs();
            // Select pairs each code with the row of the same index, so code 1 shows as that code
            // followed by urls[1, 0] in brackets. The URL table needs at least as many rows as
            // there are codes, or indexing throws.
            var environment = new Picker { ItemsSource = BaseConfiguration.EnvironmentCodeList.Select((code, row) => code + " (" + urls[row, 0] + ")").ToList() };
            environment.SetBinding(Picker.TitleProperty, "TextEnvironmentType");
            environment.SetBinding(Picker.SelectedIndexProperty, "SelectedLoginIndex");
            // The environment picker appears only when IsNonProdBuildSetUpShow is true.
            environment.SetBinding(IsVisibleProperty, "IsNonProdBuildSetUpShow");
            // These handlers set SelectedIndex directly, which then flows back through the two-way
            // SelectedIndex bindings.
            BaseSettingsPageViewModel.OnSetPulldownSelection += index => language.SelectedIndex = index;
            BaseSettingsPageViewModel.OnSetEnvironmentSelection += index => environment.SelectedIndex = index;

            var languageCaption = new Label();
            languageCaption.SetBinding(Label.TextProperty, "TextLanguage");
            var effDateCode = new Entry();
            effDateCode.SetBinding(Entry.PlaceholderProperty, "TextEffectiveDateCode");
            effDateCode.SetBinding(Entry.TextProperty, "EffDateCode");
            var version = new Label();
            // The MultiBinding joins the version caption and AppVersion as "caption: value".
            version.SetBinding(Label.TextProperty, new MultiBinding { Bindings = { new Binding("TextVersion"), new Binding("AppVersion") }, StringFormat = "{0}: {1}" });
            var save = new Button();
            save.SetBinding(Button.TextProperty, "TextSave");
            save.SetBinding(Button.CommandProperty, "SaveCommand");
            Content = new ScrollView
            {
                Content = new StackLayout { Padding = 20, Children = { languageCaption, language, environment, effDateCode, version, save } }
            };
        }
    }
}
