/*
 * Checks the piano menu widgets: the song info tile and its speed lookup, the pulse of the tile's
 * scale, the last played item, and the reward view. Tests run one after another, as the assembly
 * attribute below requires.
 */
using System.Collections.Generic;
using System.Linq;
using Caltevia.TileMaster;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in has one static scene: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TileTests
{
    [Fact]
    public void SongTileShowsTheSongAndLoadsItsSpeeds()
    {
        Level.Build();
        Host.Run(0);
        var tile = Object.FindObjectOfType<InfoTile>();

        // The tile shows the title and score and also loads the song's speeds into PianoManager.
        // SpeedSong is the first of them, 1.2 for this song.
        tile.SetSongInfo("Katyusha", 120);
        Assert.Equal(("Katyusha", "120"), (tile.lbSongTitle.text, tile.lbHighScore.text));
        Assert.Equal("Katyusha", PianoManager.Instance.Name);
        Assert.Equal(new[] { 1.2f, 0.013f }, PianoManager.Instance.SongList);
        Assert.Equal(1.2f, PianoManager.Instance.SpeedSong);

        tile.SetSongInfo("Cat waltz", 7);
        Assert.Equal(new[] { 1.55f, 0.02f }, PianoManager.Instance.SongList);
        Assert.Equal(1.55f, PianoManager.Instance.SpeedSong);

        // The lookup is case-sensitive. "cat waltz" still shows as the title but loads no speeds.
        tile.SetSongInfo("cat waltz", 3);
        Assert.Equal("cat waltz", tile.lbSongTitle.text);
        Assert.Empty(PianoManager.Instance.SongList);
    }

    [Fact]
    public void SongTilePulsesUpThenBack()
    {
        Level.Build();
        var lingting = GameObject.Find("Lingting").transform;
        var sizes = new List<float>();
        // Over 80 zero steps, x scale grows to about 1.21 and then shrinks back to about 0.6,
        // while z stays 1.
        for (int n = 0; n < 80; n++)
        {
            Host.Run(0);
            sizes.Add(lingting.localScale.x);
            Assert.Equal(1, lingting.localScale.z);
        }

        int top = sizes.IndexOf(sizes.Max());
        Assert.InRange(sizes[top], 1.19f, 1.23f);
        Assert.InRange(sizes.Take(top).Min(), 0.6f, 0.63f);
        Assert.InRange(sizes.Skip(top).Min(), 0.58f, 0.63f);
    }

    [Fact]
    public void LastPlayedShowsTheModelOnlyWhenItChanges()
    {
        Level.Build();
        Host.Run(0);
        var item = Object.FindObjectOfType<LastPlayItem>();
        var label = GameObject.Find("LastTitle").GetComponent<UILabel>();
        var model = new SongDataModel { name = "Canon in D" };

        item.Model = model;
        Assert.Equal("Canon in D", label.text);
        label.text = "kept";
        // Setting the same model again does not redraw, so a text written by hand in between is
        // kept.
        item.Model = model;
        Assert.Equal("kept", label.text);
    }

    [Fact]
    public void RewardSetsEachWidgetThatIsThere()
    {
        Level.Build();
        Host.Run(0);
        var view = Object.FindObjectOfType<RewardDetailView>();
        var icon = GameObject.Find("RewardIcon").GetComponent<UISprite>();

        view.SetReward("coin", "50");
        Assert.Equal(("coin", "50"), (icon.spriteName, GameObject.Find("RewardValue").GetComponent<UILabel>().text));

        // The label is destroyed and a step is run before SetReward, so the view has no value
        // widget and still sets the icon.
        Object.Destroy(GameObject.Find("RewardValue"));
        Host.Run(0);
        view.SetReward("gem", "9");
        Assert.Equal("gem", icon.spriteName);
    }
}
