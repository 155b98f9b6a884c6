// The menu scene and the prefabs that the scripts load, laid out in code; all art is blank.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds a fresh menu scene: live objects for the header, and prefabs filed under Resources paths
/// for the scripts to load.
/// </summary>
public static class MenuScene
{
    // Loads a new menu scene and wakes its header as Unity would.
    public static HeaderMenuListener Open()
    {
        // LoadScene destroys every live object, so earlier objects are gone before this scene is
        // built; prefabs filed with Resources.Place are not live, so they survive.
        SceneManager.LoadScene("Menu");
        new GameObject("Main Camera") { tag = "MainCamera" };
        // FindGameObjectWithTag matches on the tag field, so each object a script looks up gets
        // its tag here; the header's ad buttons reach this AdController.
        new GameObject("UI") { tag = "UI" }.AddComponent<AdController>();
        var header = new GameObject("Header") { tag = "Header" }.AddComponent<HeaderMenuListener>();
        // These fields must be set before Wake, because Start runs at once and fills them from the
        // saved state.
        header.coinsLabel = Make<Text>("Coins");
        header.playerName = Make<Text>("Name");
        header.PlayerAvatar = Make<Image>("Avatar");
        header.mainInputField = Make<InputField>("Name Field");

        // Built as a live object, then filed as the "Menus/PlayerProfileMenu" prefab, which takes
        // it out of the live scene.
        var profile = new GameObject("PlayerProfileMenu").AddComponent<UserProfileData>();
        profile.nameLabel = Make<Text>("Name");
        profile.ageLabel = Make<Text>("Age");
        profile.status = Make<Text>("Status");
        profile.itemCost = Make<Text>("Cost");
        profile.okButton = new GameObject("OK");
        profile.buyButton = new GameObject("Buy");
        profile.PlayerPostion = new GameObject("Player Position");
        profile.closeBtn = new GameObject("Close");
        profile.locks = new GameObject[12];
        profile.SelectorImage = new Image[12];
        // Fighters are named "1" to "12", and slot i - 1 belongs to fighter i. Fighter "3", for
        // example, uses locks[2], SelectorImage[2] and the paths "CharacterAvatar/3" and
        // "Players/3".
        for (int i = 1; i <= 12; i++)
        {
            profile.locks[i - 1] = new GameObject("Lock " + i);
            profile.SelectorImage[i - 1] = Make<Image>("Selector " + i);
            // Each sprite is named by its number, so the header's avatar sprite name shows which
            // fighter is current.
            Resources.Place("CharacterAvatar/" + i, new Sprite { name = "" + i });
            Resources.Place("Players/" + i, Make<Animator>("" + i).gameObject);
        }
        Resources.Place("Menus/PlayerProfileMenu", profile.gameObject);
        Resources.Place("Players/Karatte", new RuntimeAnimatorController());
        foreach (var path in new[] { "Menus/MainMenu", "SubMenus/SettingsMenu", "SubMenus/UnlockCharacterDialog" })
        {
            // The tag is the path, and Instantiate copies the tag, so a copy of a loaded menu is
            // found by FindGameObjectWithTag(path).
            Resources.Place(path, new GameObject(path) { tag = path });
        }

        // Only slots 14 to 25 get a Character: the twelve saved fighter ids, fighter "i" being id
        // 13 + i. Slots 0 to 13 stay null.
        UFE.config.characters = new UFE.Character[26];
        for (int id = 14; id <= 25; id++)
        {
            UFE.config.characters[id] = new UFE.Character();
        }
        // Runs Awake and then Start immediately, so it must come after all the setup above.
        header.Wake();
        return header;
    }

    static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }
}
