/*
 * Checks home start-up. A first load shows the welcome gift and, two seconds later, the video
 * button, and reloading Home keeps the one game_controller while the gift popup stays closed.
 * Coming back from a race must give exactly one video button, which plays an ad and opens the
 * receive screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class start_tests : game_test
{
    [Fact]
    public void first_start_runs_home_opens_welcome_gift_and_shows_video_button_after_two_seconds()
    {
        load("Home");
        Assert.NotNull(find("first_bonus_GUI"));
        Assert.Equal("English", string_localized.language_selected);
        Assert.False(game_controller.Instance.btn_video.IsActive());
        run(0.1f);
        Assert.True(home_GUI.Instance.gift_btn.activeSelf);
        run(2f);
        Assert.True(game_controller.Instance.btn_video.IsActive());

        var kept = game_controller.Instance;
        load("Home");
        Assert.Same(kept, game_controller.Instance);
        Assert.Single(Object.FindObjectsOfType<game_controller>());
        Assert.Null(find("first_bonus_GUI"));
    }

    [Fact]
    public void back_home_after_race_gets_its_own_video_button_and_gift_button_again()
    {
        home_later_start();
        load("Level0");
        Assert.Null(find("video_btn_sign"));
        racing_controller.Home();
        run(0.3f);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.True(home_GUI.Instance.gift_btn.activeSelf);
        run(2f);
        // Single checks that coming back home creates one video button, not a copy per visit.
        Assert.Single(Object.FindObjectsOfType<UnityEngine.UI.Button>(), b => b.name.StartsWith("video_btn_sign"));
        click("video_btn_sign");
        Assert.Contains("Advertisement: shows video", output);
        Assert.NotNull(find("receive_GUI"));
    }
}
