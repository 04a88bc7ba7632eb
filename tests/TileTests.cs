using Caltevia.TileMaster;
using UnityEngine;
using Xunit;

// The stand-in has one static scene: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TileTests
{
    [Fact]
    public void SongTileShowsTheSongAndLoadsItsSpeeds()
    {
        Host.Clear();
        new GameObject("PianoManager").AddComponent<PianoManager>();
        var tile = new GameObject("InfoTile").AddComponent<InfoTile>();
        tile.lbSongTitle = new GameObject("Title").AddComponent<UILabel>();
        tile.lbHighScore = new GameObject("Score").AddComponent<UILabel>();
        tile.Lingting = new GameObject("Lingting").transform;
        Host.Run(0);

        tile.SetSongInfo("Katyusha", 120);
        Assert.Equal("Katyusha", tile.lbSongTitle.text);
        Assert.Equal("120", tile.lbHighScore.text);
        Assert.Equal(new[] { 1.2f, 0.013f }, PianoManager.Instance.SongList);
        Assert.Equal(1.2f, PianoManager.Instance.SpeedSong);

        tile.SetSongInfo("Cat waltz", 7);
        Assert.Equal(new[] { 1.55f, 0.02f }, PianoManager.Instance.SongList);
        Assert.Equal(1.55f, PianoManager.Instance.SpeedSong);
    }
}
