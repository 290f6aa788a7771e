using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] //the engine stand-in is one world

/// <summary>
/// Each test plays the game as example/ joins it, on a fresh data folder, through its commands.
/// </summary>
public abstract class Play : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    protected Game game;

    string SaveFile(string file) => folder + "/data\\SaveData\\" + file;
    protected string[] Lines(string file) => File.ReadAllLines(SaveFile(file));
    protected void Save(string file, string lines) => File.WriteAllLines(SaveFile(file), lines.Split(' '));

    protected void StartMenu() => game = new Game(folder + "/data");

    //the shop from a save with these stats and tutorial flags (one character a line)
    protected void StartShop(string stats = "1 0 6 6", string tutorials = "00000000000")
    {
        StartMenu();
        Save("shop_stats.txt", stats);
        Save("tutorials_to_show.txt", string.Join(' ', tutorials.ToCharArray()));
        Do("button PlayButton LoadScene Shop");
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands) game.Do(command);
    }

    protected GameObject Named(string name) => Host.objects.First(found => found.name == name);
    protected T Get<T>(string name) => Named(name).GetComponent<T>();
    protected bool Shown(string name) => Named(name).activeInHierarchy;
    protected ShopScript Shop => Get<ShopScript>("Shop");

    //waits frame by frame, ten seconds at most, for the next customer, who asks for this many tacos
    protected void NextCustomer(int tacos)
    {
        Shop.howManyTacosDoesCustWant = new[] { tacos };
        for (int frame = 0; frame < 10 / Game.step && !Shown("Customer"); frame++) Host.RunFrame(Game.step);
        Assert.True(Shown("Customer"));
    }

    protected void Order(int tacos, int tortillas)
    {
        NextCustomer(tacos);
        for (int click = 0; click < tortillas; click++) Do("click TortillaDispenser");
        Do("click ToppingBin", "click Register");
    }

    public void Dispose() => Directory.Delete(folder, true);
}
