/*
 * Gives the app its menu type, with all behaviour inherited unchanged from BaseMenu.
 */
namespace RALRIVEL.Config
{
    public class Menu : global::Config.BaseMenu
    {
    }
}
