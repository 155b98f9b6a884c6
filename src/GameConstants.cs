/*
 * Reads and writes the saved state through PlayerPrefs keys, with defaults where a key is absent:
 * 0 coins, name "You", fighter 14, team 0. Fighter ids start at 14, so price index i belongs to
 * unlock key "Player" + (i + 14).
 */
using UnityEngine;

// The saved game state, kept in PlayerPrefs.
public class GameConstants {

    /// <summary>
    /// One price per fighter: index 2 is fighter 16, key "Player16", and costs 200.
    /// </summary>
    public static int[] itemPrice = { 0, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100 };
    public static int mySelectedTeam;

    public static int getCoins()
    {
        return PlayerPrefs.GetInt("coins", 0);
    }
    public static void updateCoins(int coins)
    {
        PlayerPrefs.SetInt("coins", coins);
    }
    public static string getPlayerName()
    {
        return PlayerPrefs.GetString("playerName", "You");
    }
    public static int getCurrentPlayer()
    {
        return PlayerPrefs.GetInt("currentPlayer", 14);
    }
    public static void saveCurrentPlayer(int player)
    {
        PlayerPrefs.SetInt("currentPlayer", player);
    }
    public static bool isItemUnlocked(string item)
    {
        // Only a stored 1 counts as unlocked; an absent key reads 0.
        return PlayerPrefs.GetInt(item, 0) == 1;
    }
    public static void unlockItem(string item)
    {
        PlayerPrefs.SetInt(item, 1);
    }
    // The default fighter 14 costs nothing, so it is never locked.
    public static void unlockLimitedItems()
    {
        for (int i = 0; i < itemPrice.Length; i++)
        {
            if (itemPrice[i] == 0)
            {
                unlockItem("Player" + (i + 14));
            }
        }
    }
    public static void loadMySelectedTeam()
    {
        mySelectedTeam = PlayerPrefs.GetInt("mySelectedTeam", 0);
    }
}
