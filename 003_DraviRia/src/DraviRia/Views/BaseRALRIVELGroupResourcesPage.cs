/*
 * Lists resource groups with BindableLayout. Each item in Items becomes a group button showing
 * Description, followed by a nested stack of link buttons whose items source is the group item
 * itself, so each group item must be enumerable. The group button runs the page view model's
 * RefreshItemsCommand and passes the group as its parameter. A link tap stores the link in the
 * static CurrentUserSingleton.selectedResourceLink and then runs ExternalLinkCommand with no
 * parameter, so that command must read the static. Fixed bound texts and the help-desk and vendor
 * call buttons follow.
 */
using DraviRia.Extensions;
using DraviRia.ViewModels;
using ExtendedViews;
using Extensions;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// The server's resource groups: a tap on a group opens its links and closes the group open
    /// before; a tap on a link opens it. Below them the help-desk and vendor calls.
    /// </summary>
    public class BaseRALRIVELGroupResourcesPage : BaseGradientContentPage
    {
        public BaseRALRIVELGroupResourcesPage(IAppContext appContext) : base(appContext)
        {
            this.SetBinding(TitleProperty, "Title");
            var groups = new StackLayout();
            groups.SetBinding(BindableLayout.ItemsSourceProperty, "Items");
            BindableLayout.SetItemTemplate(groups, new DataTemplate(() =>
            {
                var group = new Button();
                group.SetBinding(Button.TextProperty, "Description");
                // Inside the template the binding context is the group item, so source: this
                // reaches the page and then its BindingContext to find the command.
                group.SetBinding(Button.CommandProperty, new Binding("BindingContext.RefreshItemsCommand", source: this));
                // "." passes the group item itself as the command parameter.
                group.SetBinding(Button.CommandParameterProperty, ".");
                var links = new StackLayout();
                // The group item is itself the list of links.
                links.SetBinding(BindableLayout.ItemsSourceProperty, ".");
                BindableLayout.SetItemTemplate(links, new DataTemplate(() =>
                {
                    var link = new Button();
                    link.SetBinding(Button.TextProperty, "Title");
                    link.Clicked += (sender, e) =>
                    {
                        // The link must be stored before Execute runs. Both casts need the link's
                        // context to be a ResourceLinksModel and the page's context to be the
                        // group resources view model; otherwise they throw InvalidCastException.
                        CurrentUserSingleton.selectedResourceLink = ((ResourceLinksModel)link.BindingContext).Link;
                        ((BaseRALRIVELGroupResourcesPageViewModel)BindingContext).ExternalLinkCommand.Execute(null);
                    };
                    return link;
                }));
                return new StackLayout { Children = { group, links } };
            }));

            var call = new Button();
            call.SetBinding(Button.TextProperty, "Textcall");
            call.SetBinding(Button.CommandProperty, "CallCommand");
            var vendorCall = new Button();
            vendorCall.SetBinding(Button.TextProperty, "TextVendorPhone");
            vendorCall.SetBinding(Button.CommandProperty, "VendorCallCommand");
            // The vendor button is hidden unless the view model sets ShowVendorPhone.
            vendorCall.SetBinding(IsVisibleProperty, "ShowVendorPhone");
            var equalOpportunity = Text("TextThisinstitutionisanequalopportunityprovider");
            equalOpportunity.SetBinding(IsVisibleProperty, "ShowThisinstitutionisanequalopportunityprovider");
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = 20,
                    Children =
                    {
                        Text("TextClickHereToExpand"), groups, Text("TexteRALRIVELCustomerService"), Text("TextPelralixeRALRIVELServicesHelpdesk"),
                        Text("TextPhone"), Text("TextEmail"), Text("TextForeRALRIVELTransactionDisputes"), call, vendorCall, equalOpportunity
                    }
                }
            };
        }

        /// <summary>
        /// Makes one label whose text is bound to the given path.
        /// </summary>
        static Label Text(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, path);
            return label;
        }
    }
}
