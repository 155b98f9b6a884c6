public class MenuManager {

    public enum MenuState
    {
        NONE,
        MAIN_MENU,
        PLAYER_POSTCUSTOM_MENU
    }

    // The menu scene opens on the main menu.
    public static MenuState state = MenuState.MAIN_MENU;
}
