using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the scenes through the player and reads what they show.</summary>
static class Play
{
    /// <summary>A new game with no save, past its title fade.</summary>
    public static Player NewGame()
    {
        PlayerPrefs.DeleteAll();
        Player p = new Player();
        p.Load("Game");
        p.Wait(3.5f);
        return p;
    }

    /// <summary>
    /// A saved game at a place: a new game quit at once, the given KEY=VALUE prefs written over its
    /// save, then started again and run past the half second after which the start's closing of the
    /// alert turns taps back on, so that it can't cut into a later animation.
    /// </summary>
    public static Player Saved(string direction, string scene, params string[] prefs)
    {
        PlayerPrefs.DeleteAll();
        Player p = new Player();
        p.Load("Game");
        p.Quit();
        PlayerPrefs.SetString("DIRECTION", direction);
        PlayerPrefs.SetString("SCENE", scene);
        foreach (string pref in prefs)
        {
            string[] kv = pref.Split('=');
            if (int.TryParse(kv[1], out int i)) { PlayerPrefs.SetInt(kv[0], i); } else { PlayerPrefs.SetString(kv[0], kv[1]); }
        }
        p.Load("Game");
        p.Wait(0.6f);
        return p;
    }

    /// <summary>Clicks the item bar's box that shows the item.</summary>
    public static void Select(Player p, string item) =>
        p.Click("item" + (p.itemImages.ToList().FindIndex(i => i.sprite.name == item) + 1));

    public static string Layer(Player p, int i) => p.layers[i].sprite?.name;

    public static int Status(Player p, string item) => p.game.item.First(i => i.itemName == item).itemStatus;

    public static AudioSource Sound(Player p, int index) =>
        (p.game != null ? p.game.GetComponents<AudioSource>() : p.end.GetComponents<AudioSource>())[index];

    /// <summary>Turns a cabinet lock's three wheels forward from 0 to the code.</summary>
    public static void Code(Player p, int a, int b, int c)
    {
        for (int i = 0; i < a; i++) { p.Tap(212, 575); }
        for (int i = 0; i < b; i++) { p.Tap(352, 575); }
        for (int i = 0; i < c; i++) { p.Tap(490, 575); }
    }

    /// <summary>Taps the sofa's left (L) and right (R) cushions in order.</summary>
    public static void Cushions(Player p, string order)
    {
        foreach (char c in order) { p.Tap(c == 'L' ? 175 : 425, 735); }
    }
}
