// Hands the menu scripts a player's clicks, typed one a line, as Unity routes a button's OnClick.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Show runs once before input and again after every line, as the for loop's step, whether the
// command failed or not.
var header = MenuScene.Open();
Show();
for (string line; (line = Console.ReadLine()) != null; Show())
{
    // Splits at the first space only: "name Ann Lee" gives the command "name" and the argument
    // "Ann Lee".
    var words = line.Split(' ', 2);
    var argument = words.Length > 1 ? words[1] : string.Empty;
    // While a profile is open, commands go to it; otherwise they go to the header.
    var screen = UserProfileData.Share != null ? (MonoBehaviour)UserProfileData.Share : header;
    try
    {
        // Looks up a public method whose name matches the command exactly. Overloaded names throw,
        // and the throw is caught below.
        var handler = screen.GetType().GetMethod(words[0]);
        if (words[0] == "wait")
        {
            // The argument is in seconds; each Invoke that falls due in that time runs.
            MonoBehaviour.PassTime(float.Parse(argument));
        }
        else if (words[0] == "name" && screen is UserProfileData profile)
        {
            // Stands in for typing into the profile's name label.
            profile.nameLabel.text = argument;
        }
        else if (handler == null)
        {
            Console.WriteLine("No handler " + words[0] + " on the open screen");
        }
        else
        {
            // Only the first parameter's type decides the argument; a method with no parameters
            // gets null.
            var type = handler.GetParameters().Select(parameter => parameter.ParameterType).FirstOrDefault();
            if (type == typeof(InputField))
            {
                header.mainInputField.text = argument;
            }
            // A GameObject parameter gets a new object named by the argument, like a fighter
            // button such as "3". Any other parameter gets the header's input field.
            handler.Invoke(screen, type == null ? null : new[] { type == typeof(GameObject) ? new GameObject(argument) : (object)header.mainInputField });
        }
    }
    catch (Exception e)
    {
        // MethodInfo.Invoke wraps an exception from the handler in a TargetInvocationException, so
        // the inner one is printed.
        var error = e.InnerException ?? e;
        Console.WriteLine(error.GetType().Name + ": " + error.Message);
    }
}

void Show()
{
    // The avatar may have no sprite yet, so its name is read with ?.
    Console.WriteLine($"[header] name: {header.playerName.text} | coins: {header.coinsLabel.text} | avatar: {header.PlayerAvatar.sprite?.name} | name field: {header.mainInputField.text}");
    var profile = UserProfileData.Share;
    if (profile != null)
    {
        // The OK button shows when it is active; otherwise the Buy button shows with the cost of
        // the chosen fighter.
        var button = profile.okButton.activeSelf ? "OK" : "Buy " + profile.itemCost.text;
        Console.WriteLine($"[profile] name: {profile.nameLabel.text} | fighter: {profile.Player.name} | {button} | status: {profile.status.text}");
    }
}
