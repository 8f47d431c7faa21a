/*
 * These tests launch the lobby and press its buttons with click commands, each of which runs one
 * frame. They check which panel is shown, where a marker sits compared with its choice, what the
 * Text objects say and which PlayerPrefs values are saved. The first test also reads the
 * notification stub's registered channels and scheduled list. Marker checks work because Scenes
 * places siblings 2 apart, so each choice has its own position.
 */
using System;
using System.Linq;
using Unity.Notifications.Android;
using UnityEngine;
using Xunit;

public class LobbyTests : Play
{
    /// <summary>
    /// The names follow Scenes.Lobby, and most tests expect exactly one of these panels to be
    /// shown.
    /// </summary>
    static readonly string[] panels = { "lobbyPanel", "settingsPanel", "charPanel", "char1Panel", "mapPanel", "statsPanel", "achsPanel",
        "achs1Panel", "achs2Panel", "achsOrCardsPanel", "cardsPanel", "chestsPanel", "chestPanel" };

    [Fact]
    public void LaunchMarksFirstTimeSchedulesTheReminderAndShowsTheLobby()
    {
        Launch();
        Assert.Equal(1, PlayerPrefs.GetInt("firstTime"));
        Assert.Equal(Importance.Low, AndroidNotificationCenter.channels["channel_id"].Importance);
        // The list grows with each notification sent, so Last() is the latest one.
        var (notification, channelId) = AndroidNotificationCenter.scheduled.Last();
        Assert.Equal(("Come Back!", "channel_id"), (notification.Title, channelId));
        // The reminder must fire between 50 seconds and one minute after now.
        Assert.InRange(notification.FireTime - DateTime.Now, TimeSpan.FromSeconds(50), TimeSpan.FromMinutes(1));
        Assert.Equal(new[] { "lobbyPanel" }, ShownOf(panels));
    }

    [Fact]
    public void PanelButtonsSwitchTheShownPanel()
    {
        Launch();
        Type("click LobbyPanelSwitcher.switchToSettings");
        Assert.Equal(new[] { "settingsPanel" }, ShownOf(panels));
        Type("click LobbyPanelSwitcher.switchToAchOrCards");
        Assert.Equal(new[] { "achsOrCardsPanel" }, ShownOf(panels));
        Type("click LobbyPanelSwitcher.switchToLobby");
        Assert.Equal(new[] { "lobbyPanel" }, ShownOf(panels));
    }

    [Fact]
    public void BaseCharacterIsMarkedAndSelectingMovesTheMark()
    {
        // With char 3 the marker sits on char3 at world x 10. selectChar2 moves it to char2 at x 8
        // and saves 2.
        Launch(("char", 3));
        Type("click LobbyPanelSwitcher.switchToChar");
        Assert.Equal(new[] { "charPanel" }, ShownOf(panels));
        Assert.True(Shown("selectImageChar"));
        Assert.Equal(At("char3"), At("selectImageChar"));
        Type("click selectThing.selectChar2");
        Assert.Equal(At("char2"), At("selectImageChar"));
        Assert.Equal(2, PlayerPrefs.GetInt("char"));
    }

    [Fact]
    public void NoBaseMarkWhileASpecialCharacterIsSaved()
    {
        // A saved special character, here char 6, hides the base characters' marker.
        Launch(("char", 6));
        Type("click LobbyPanelSwitcher.switchToChar");
        Assert.False(Shown("selectImageChar"));
    }

    [Fact]
    public void UnlockableCharactersShowProgressUnlocksAndTheSavedOne()
    {
        // Hypno shows progress toward 20 and Mysto toward 100, with the name shown once the count
        // is reached. matt 1 and mysto 100 unlock their images. Saved char numbers run 5 Ricky, 6
        // Matt, 7 Hypno and 8 Mysto, so char 7 marks charHypno.
        Launch(("hypno", 5), ("mysto", 100), ("matt", 1), ("char", 7));
        Type("click LobbyPanelSwitcher.switchToChar1");
        Assert.Equal(("5/20", "Mysto"), (Text("HypnoCoins").text, Text("MystoCoins").text));
        Assert.Equal(new[] { "charMattImg", "charMystoImg" }, ShownOf("charRickyImg", "charMattImg", "charHypnoImg", "charMystoImg"));
        Assert.True(Shown("selectImageChar1"));
        Assert.Equal(At("charHypno"), At("selectImageChar1"));
        Type("click selectThing.selectChar5");
        Assert.Equal(At("charRicky"), At("selectImageChar1"));
        Assert.Equal(5, PlayerPrefs.GetInt("char"));
    }

    [Fact]
    public void ReachedCoinsNameTheCharacterAndABaseCharacterHidesTheSpecialMark()
    {
        // A saved base character, char 2, hides the marker on the special characters.
        Launch(("hypno", 20), ("mysto", 99), ("ricky", 1), ("char", 2));
        Type("click LobbyPanelSwitcher.switchToChar1");
        Assert.Equal(("Hypno", "99/100"), (Text("HypnoCoins").text, Text("MystoCoins").text));
        Assert.Equal(new[] { "charRickyImg", "charHypnoImg" }, ShownOf("charRickyImg", "charMattImg", "charHypnoImg", "charMystoImg"));
        Assert.False(Shown("selectImageChar1"));
    }

    [Fact]
    public void SavedMapIsMarkedAndSelectingSavesIt()
    {
        Launch(("map", 1));
        Type("click LobbyPanelSwitcher.switchToMap");
        Assert.Equal(At("map1"), At("selectImageMap"));
        Type("click selectThing.selectMap2");
        Assert.Equal(At("map2"), At("selectImageMap"));
        Assert.Equal(2, PlayerPrefs.GetInt("map"));
    }

    [Fact]
    public void StatsShowPlayedHighScoreAndTotal()
    {
        Launch(("played", 7), ("highScore", 12), ("TotalScore", 40));
        Type("click LobbyPanelSwitcher.switchToStats");
        // The score text shows the saved highScore, and totalScore shows TotalScore.
        Assert.Equal(new[] { "7", "12", "40" }, new[] { "played", "score", "totalScore" }.Select(t => Text(t).text));
    }

    [Fact]
    public void AchievementsShowWhatTheHighScoreAndGamesPlayedReach()
    {
        Launch(("highScore", 10), ("played", 100));
        Type("click LobbyPanelSwitcher.switchToAchs");
        // highScore 10 reaches the first three score achievements, and played 100 reaches the
        // first two play achievements.
        Assert.Equal(new[] { "achsImg1", "achsImg2", "achsImg3" }, ShownOf("achsImg1", "achsImg2", "achsImg3", "achsImg4", "achsImg5"));
        Type("click LobbyPanelSwitcher.switchToAchs1");
        Assert.Equal(new[] { "achsPlayImg1", "achsPlayImg2" }, ShownOf("achsPlayImg1", "achsPlayImg2", "achsPlayImg3", "achsPlayImg4", "achsPlayImg5"));
        Type("click LobbyPanelSwitcher.switchToAchs2");
        Assert.False(Shown("achsimgImg6"));
        // The change shows only after the panel is opened again, which suggests the panel reads
        // the saved values when it is switched to.
        PlayerPrefs.SetInt("highScore", 500);
        Type("click LobbyPanelSwitcher.switchToAchs2");
        Assert.True(Shown("achsimgImg6"));
    }

    [Fact]
    public void CardsShowTheirCounts()
    {
        Launch(("cardJ", 2), ("cardMessi", 1));
        Type("click LobbyPanelSwitcher.switchToCards");
        Assert.Equal(new[] { "cardsPanel" }, ShownOf(panels));
        // A card with no saved count, here cardB, shows "0".
        Assert.Equal(new[] { "2", "0", "1" }, new[] { "cardScoreJ", "cardScoreB", "cardScoreMessi" }.Select(t => Text(t).text));
    }

    [Fact]
    public void ChestBelow150StaysShut()
    {
        Launch(("ScoreInv", 149));
        Type("click LobbyPanelSwitcher.switchToChests");
        Assert.Equal(("149 / 150", Color.red), (Text("scoreInv").text, Text("scoreInv").color));
        // Below 150 the chest neither opens nor costs anything, even after 100 frames.
        Type("click LobbyPanelSwitcher.openChest", "frames 100");
        Assert.Equal(new[] { "chestsPanel" }, ShownOf(panels));
        Assert.Equal(149, PlayerPrefs.GetInt("ScoreInv"));
    }

    [Fact]
    public void ChestFrom150GivesOneCardAndATapGoesBack()
    {
        Launch(("ScoreInv", 350), ("cardB", 3));
        Type("click LobbyPanelSwitcher.switchToChests");
        Assert.Equal(("350 / 150", Color.green), (Text("scoreInv").text, Text("scoreInv").color));
        Type("click LobbyPanelSwitcher.openChest");
        Assert.Equal(new[] { "chestPanel" }, ShownOf(panels));
        // Opening the chest costs 150, so 350 becomes 200.
        Assert.Equal(200, PlayerPrefs.GetInt("ScoreInv"));
        Type("frames 45");
        Assert.Equal(new[] { "closedChest" }, ShownOf("closedChest", "openChest", "cardJ", "cardB", "cardMessi"));
        Type("frames 10");
        var card = Assert.Single(ShownOf("cardJ", "cardB", "cardMessi"));
        // One card is added: the counts rise from 3 to 4. The drawn card reads 4 if it is cardB
        // and 1 otherwise.
        Assert.Equal(4, new[] { "cardJ", "cardB", "cardMessi" }.Sum(PlayerPrefs.GetInt));
        Assert.Equal(card == "cardB" ? 4 : 1, PlayerPrefs.GetInt(card));
        Type("frames 30", "tap");
        Assert.Equal(new[] { "chestsPanel" }, ShownOf(panels));
        Assert.Equal("200 / 150", Text("scoreInv").text);
        // A tap while the next chest opens waits for its card.
        Type("click LobbyPanelSwitcher.openChest", "tap", "frames 60");
        Assert.Equal(new[] { "chestPanel" }, ShownOf(panels));
        Assert.Equal(5, new[] { "cardJ", "cardB", "cardMessi" }.Sum(PlayerPrefs.GetInt));
    }

    [Fact]
    public void TitleTurnsRedYellowGreenCyanEveryHalfSecond()
    {
        Launch();
        // Select is lazy, so the 25-frame steps (0.5 s each at 1/50 s per frame) run only when
        // ToArray evaluates it, once.
        var seen = Enumerable.Range(0, 5).Select(_ => { Type("frames 25"); return Text("title").color; });
        Assert.Equal(new[] { Color.yellow, Color.green, Color.cyan, Color.red, Color.yellow }, seen.ToArray());
    }

    [Fact]
    public void EnvironmentMovesBetweenStartHeightAndTenBelow()
    {
        Launch();
        var names = new[] { "cloud", "cloudReverse" };
        var starts = names.Select(name => At(name).y + 0.6f).ToArray();
        // Seventy frames, 1.4 s, of both clouds' heights are recorded. Each cloud's lowest height
        // must fall within [start - 10.6, start - 10] and its highest within [start, start + 0.6].
        var heights = Enumerable.Range(0, 70).Select(_ => { Type("frames 1"); return names.Select(name => At(name).y).ToArray(); }).ToArray();
        for (int i = 0; i < names.Length; i++)
        {
            Assert.InRange(heights.Min(h => h[i]), starts[i] - 10.6f, starts[i] - 10f);
            Assert.InRange(heights.Max(h => h[i]), starts[i], starts[i] + 0.6f);
        }
    }
}
