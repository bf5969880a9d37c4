// Scene 1 (Menu): the menu interface with its account panels and pages, and the click sound.
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builds scene 1 in code. Program registers Create under index 1, and the Menu script on the root
/// object gets every panel, page and label it needs through its fields.
/// </summary>
static class MenuScene
{
    public static void Create()
    {
        MainCamera();
        // IntroScene.SoundsGroup is set only when scene 0 is built, so this click sound gets a
        // mixer group only because Program loads scene 0 before any other scene.
        Sound("Click").outputAudioMixerGroup = IntroScene.SoundsGroup;
        GameObject ui = Obj("MenuInterface");
        Menu m = Add<Menu>(ui);

        // account panels; the fields start with the placeholder texts the translator knows
        m.heroiclabs_panel = Hidden("HeroicLabsPanel", ui);
        // The register, login and guest panels are each hidden and also sit under the hidden
        // account panel. Activating the account panel alone shows none of them; one of the three
        // must be activated as well.
        m.register_panel = Hidden("RegisterPanel", m.heroiclabs_panel);
        Label("RegisterTitle", m.register_panel, "GAME ACCOUNT REGISTRATION");
        m.registration_player_name = Field("RegName", m.register_panel, "NAME");
        m.registration_player_nickname = Field("RegNickname", m.register_panel, "NICKNAME");
        m.registration_player_email = Field("RegEmail", m.register_panel, "EMAIL");
        m.registration_player_password = Field("RegPassword", m.register_panel, "PASSWORD (8 CHARACTERS OR MORE)");
        Label("SignUpButton", m.register_panel, "SIGN UP");
        m.login_panel = Hidden("LoginPanel", m.heroiclabs_panel);
        m.login_player_email = Field("LoginEmail", m.login_panel, "EMAIL");
        m.login_player_password = Field("LoginPassword", m.login_panel, "PASSWORD (8 CHARACTERS OR MORE)");
        Label("LogInButton", m.login_panel, "LOG IN");
        Label("RegisterButton", m.login_panel, "REGISTER");
        Label("GuestButton", m.login_panel, "GUEST");
        Label("ResetButton", m.login_panel, "RESET PASSWORD");
        m.guest_panel = Hidden("GuestPanel", m.heroiclabs_panel);
        m.guest_player_nickname = Field("GuestNickname", m.guest_panel, "NICKNAME");
        Label("OkayButton", m.guest_panel, "OKAY");
        // The error panel hangs off the root rather than the account panel, so it can be shown
        // while the account panels stay hidden.
        m.error_message_panel = Hidden("ErrorPanel", ui);
        m.error_message_text = Label("ErrorText", m.error_message_panel);

        // the corner: nickname, account icon (VIP, Cheater), log out, saving/loading state
        m.corner_player_nickname = Label("Nickname", ui);
        // The icon object carries an Image, and account_type_icons holds the two sprites it can
        // show: VIP at index 0 and Cheater at index 1.
        m.account_type_icon = Hidden("AccountIcon", ui);
        Add<Image>(m.account_type_icon);
        m.account_type_icons = new[] { Art("VipIcon"), Art("CheaterIcon") };
        m.logout_button = Hidden("LogOutButton", ui);
        Label("LogOutText", m.logout_button, "LOG OUT");
        m.saving_loading_state = Label("SavingLoading", ui);
        // Label has no hidden option, so this label is built active and switched off afterwards.
        m.saving_loading_state.gameObject.SetActive(false);

        m.message_of_the_day_button = Obj("MessageButton", ui);
        m.vk_button = Hidden("VkButton", ui);
        m.twitter_button = Obj("TwitterButton", ui);
        m.message_of_the_day = Hidden("MessageOfTheDay", ui);
        m.message_of_the_day_text = Label("MessageText", m.message_of_the_day, "MESSAGE OF THE DAY");

        // the pages
        m.main_menu = Hidden("MainMenu", ui);
        Label("PlayButton", m.main_menu, "PLAY");
        Label("SettingsButton", m.main_menu, "SETTINGS");
        Label("StatisticsButton", m.main_menu, "STATISTICS");
        Label("CreditsButton", m.main_menu, "CREDITS");
        // Menu's fields for the quit, versus, achievements, leaderboards and back buttons take the
        // GameObject, not its Text, so only the object is kept.
        m.quit_button = Label("ExitButton", m.main_menu, "EXIT").gameObject;
        m.mode_select = Hidden("ModeSelect", ui);
        // The other three mode buttons are plain labels that no field keeps, so only their object
        // names and texts identify them.
        Label("SurvivalButton", m.mode_select, "BEAT THE SCORE");
        m.versus_button = Label("VersusButton", m.mode_select, "LOCAL VERSUS").gameObject;
        Label("BottlesButton", m.mode_select, "SHOOT BOTTLES");
        Label("RagdollButton", m.mode_select, "RAGDOLL FIGHT");

        m.settings = Hidden("Settings", ui);
        Label("LanguageLabel", m.settings, "LANGUAGE");
        m.language_settings_value = Label("LanguageValue", m.settings);
        Label("BloodLabel", m.settings, "BLOOD");
        m.blood_settings_value = Label("BloodValue", m.settings);
        Label("AudioLabel", m.settings, "AUDIO");
        m.audio_settings_value = Label("AudioValue", m.settings);
        Label("SettingsBack", m.settings, "BACK");

        m.statistics = Hidden("Statistics", ui);
        m.level = Label("LevelValue", m.statistics);
        m.score = Label("HiScoreValue", m.statistics);
        m.wave = Label("WaveValue", m.statistics);
        m.deaths = Label("DeathsValue", m.statistics);
        m.shots = Label("ShotsValue", m.statistics);
        m.innocents = Label("InnocentsValue", m.statistics);
        m.kills = Label("KillsValue", m.statistics);
        m.achievements_button = Label("AchievementsButton", m.statistics, "ACHIEVEMENTS").gameObject;
        m.leaderboards_button = Label("LeaderboardsButton", m.statistics, "LEADERBOARDS").gameObject;

        m.leaderboards = Hidden("Leaderboards", ui);
        m.lifetime_leaderboard = Label("HiScores", m.leaderboards);
        m.monthly_leaderboard = Label("Monthly", m.leaderboards);
        m.waves_leaderboard = Label("TopWaves", m.leaderboards);

        m.achievements = Hidden("Achievements", ui);
        m.achievements_list = Label("AchievementsList", m.achievements);
        m.achievements_1 = Obj("achievements_1", m.achievements);
        Text back = Label("AchievementsBack", m.achievements, "BACK");
        // This is the only text here given a font, a named placeholder Font.
        back.font = new Font { name = "MenuFont" };
        m.achievements_back_button = back.gameObject;

        m.credits = Hidden("Credits", ui);
        Label("DevelopedBy", m.credits, "DEVELOPED BY");
    }

    /// <summary>
    /// The prompt is written into the field's own text rather than a separate placeholder, so it is
    /// the field's starting value. Program's "type" command overwrites it whole, and a field nobody
    /// types into still holds the prompt.
    /// </summary>
    static InputField Field(string name, GameObject parent, string placeholder)
    {
        InputField field = Add<InputField>(Obj(name, parent));
        field.text = placeholder;
        return field;
    }
}
