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
}
