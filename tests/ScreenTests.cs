/*
 * Tests the help, high-score, result and options scenes. Each test sets PlayerPrefs, loads a scene
 * through Host.Load with an optional background object, and runs Engine.Frame for a GUI pass. It
 * then checks the drawn GUI.controls, which GameObjects exist, the saved prefs and the request
 * path a ScoreListener recorded. The ScoreListener is built with the reply text it serves and is
 * disposed when its test ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : EngineTest {
	[Theory]
	[InlineData(2, "HƯỚNG DẪN", "+ CÁCH ĐIỀU KHIỂN:", "button_back_en", "button_back")]
	[InlineData(1, "INSTRUCTIONS", "+ CONTROL:", "button_back", "button_back_en")]
	// An unset language shows English, yet keeps the plain back button.
	[InlineData(0, "INSTRUCTIONS", "+ CONTROL:", "button_back_en", "button_back")]
	public void HelpShowsTheInstructionsInTheSavedLanguage(int lang, string heading, string start, string hidden, string kept) {
		PlayerPrefs.SetInt("lang", lang);
		Host.Load("help", null);
		Engine.Frame();

		// Controls are indexed in draw order, so the heading comes first, then the scroll view,
		// then the instruction text it holds.
		Assert.Equal(heading, GUI.controls[0].text);
		Assert.Equal("ScrollView", GUI.controls[1].kind);
		Assert.StartsWith(start, GUI.controls[2].text);
		Assert.Null(GameObject.Find(hidden));
		Assert.NotNull(GameObject.Find(kept));
	}

	[Fact]
	public void HighScoreListsTheTopFiveAboveThePlayersOwnRow() {
		using ScoreListener server = new ScoreListener("1;Tuan;410;\n2;Minh;340;\n3;Mai;275;\n4;Lan;120;\n5;Hoa;95;\n");
		PlayerPrefs.SetString("id", "7");
		PlayerPrefs.SetString("name", "Binh");
		PlayerPrefs.SetInt("score", 150);
		Host.Load("highscore", "score_bground");
		Engine.Frame();

		Assert.Equal("/hd981/wsdl.php?id=7&cmd=top5", server.request);
		// The five reply rows become rank plus name and score pairs, followed by the player's row
		// marked "*" with the saved name and score.
		Assert.Equal(new[] { "High score", "1 Tuan", "410", "2 Minh", "340", "3 Mai", "275", "4 Lan", "120", "5 Hoa", "95", "* Binh", "150" }, Texts());
	}

	[Fact]
	public void HighScoreLeavesTheRowsAfterAShortReplyEmpty() {
		using ScoreListener server = new ScoreListener("1;Tuan;410;\n2;Minh;340;\n");
		PlayerPrefs.SetInt("lang", 2);
		Host.Load("highscore", "over_bground");
		Engine.Frame();

		// With only two reply lines, rows 3 to 5 keep their rank but get an empty name and a null
		// score. With no saved name or score, the player's row shows "Your score" and 0, even
		// though the heading is Vietnamese.
		Assert.Equal(new[] { "Điểm cao nhất", "1 Tuan", "410", "2 Minh", "340", "3 ", null, "4 ", null, "5 ", null, "* Your score", "0" }, Texts());
	}

	[Theory]
	[InlineData("highscore", "score_bground", 1)]
	[InlineData("highscore", "score_bground", 2)]
	[InlineData("highscore", "over_bground", 1)]
	[InlineData("highscore", "over_bground", 0)]
	[InlineData("result", "score_bground", 1)]
	[InlineData("result", "score_bground", 0)]
	[InlineData("result", "over_bground", 1)]
	[InlineData("result", "over_bground", 2)]
	public void ScoreScreensHideTheButtonsOfTheUnusedLanguage(string scene, string background, int lang) {
		using ScoreListener server = new ScoreListener("");
		PlayerPrefs.SetInt("lang", lang);
		// No frame runs, so the unused buttons are already gone once the scene has loaded.
		Host.Load(scene, background);

		string second = background == "over_bground" ? "button_restart" : "button_continue";
		// Only lang 1 keeps the "_en" buttons, and 0 or 2 keeps the plain ones. For example, lang
		// 2 on over_bground hides button_back_en and button_restart_en.
		string hidden = lang == 1 ? "" : "_en", kept = lang == 1 ? "_en" : "";
		Assert.Null(GameObject.Find("button_back" + hidden));
		Assert.Null(GameObject.Find(second + hidden));
		Assert.NotNull(GameObject.Find("button_back" + kept));
		Assert.NotNull(GameObject.Find(second + kept));
	}

	[Fact]
	public void ResultShowsTheSavedResultAndClearsTheHealth() {
		PlayerPrefs.SetInt("kill", 4);
		PlayerPrefs.SetInt("health", 55);
		PlayerPrefs.SetInt("score", 300);
		PlayerPrefs.SetInt("level", 3);
		PlayerPrefs.SetInt("lang", 2);
		Host.Load("result", "score_bground");
		Engine.Frame();

		Assert.Equal("LEVEL 3", GameObject.Find("nextLevel").GetComponent<GUIText>().text);
		Assert.Equal(new[] { "KẾT QUẢ", "Tiêu diệt: ", "4", "Máu còn lại: ", "55%", "Tổng điểm: ", "300", "Sẵn sàng" }, Texts());
		// Health is read for display and then reset to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("health"));
	}

	[Theory]
	[InlineData(2, 0)]
	[InlineData(3, 1)]
	[InlineData(6, 2)]
	[InlineData(9, 3)]
	public void ResultLightsAStarForEachThreeKills(int kill, int stars) {
		PlayerPrefs.SetInt("kill", kill);
		Host.Load("result", "over_bground");

		// Star i is lit when i <= stars. The cases are 2 kills → 0, 3 → 1, 6 → 2 and 9 → 3.
		for (int i = 1; i <= 3; i++) Assert.Equal(i <= stars, GameObject.Find("star" + i).renderer.enabled);
	}

	// Option screen controls, by their place in a pass.
	const int NameField = 2, PhoneField = 4, MusicToggle = 6, VietnameseToggle = 12;

	[Fact]
	public void OptionsSendTheFilteredNameAndPhoneThenSaveAndLoadTheMainMenu() {
		using ScoreListener server = new ScoreListener("ok");
		PlayerPrefs.SetString("id", "7");
		PlayerPrefs.SetInt("lang", 1);
		PlayerPrefs.SetInt("music", 1);
		PlayerPrefs.SetInt("sound", 1);
		Host.Load("options", null);
		Engine.Frame();
		// Click focuses a control, and the text set in GUI.typed is applied on the next frame.
		Click(NameField);
		GUI.typed = "Bình Le!9";
		Engine.Frame();
		Click(PhoneField);
		GUI.typed = "09-12 a34";
		Engine.Frame();
		Click(MusicToggle);
		Engine.Frame();
		Click(VietnameseToggle);
		Engine.Frame();
		Engine.Frame();
		// Only ASCII letters and digits remain in the name, so "Bình Le!9" becomes "BnhLe9". The
		// phone keeps only digits, so "09-12 a34" becomes "091234".
		Assert.Equal(new[] { "BnhLe9", "091234" }, GUI.controls.Where(c => c.kind == "TextField").Select(c => c.text));
		Assert.Equal(new[] { "off", "on", "off", "on" }, GUI.controls.Where(c => c.kind == "Toggle").Select(c => c.text));
		// Pressing OK sends the id, name and phone as query parameters, saves every option and
		// loads MainMenu.
		Host.Run("press button_ok");

		Assert.Equal("/hd981/wsdl.php?id=7&nm=BnhLe9&ph=091234", server.request);
		Assert.Equal("BnhLe9", PlayerPrefs.GetString("name"));
		Assert.Equal("091234", PlayerPrefs.GetString("phone"));
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(2, PlayerPrefs.GetInt("lang"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(2, "Lỗi: Tên người chơi đã tồn tại!")]
	[InlineData(1, "Error: Player name already exist!")]
	public void OptionsRefuseANameThatExistsAndSaveNothing(int lang, string notice) {
		using ScoreListener server = new ScoreListener("name exist");
		PlayerPrefs.SetString("name", "Old");
		PlayerPrefs.SetInt("lang", lang);
		Host.Load("options", null);
		Engine.Frame();
		Click(NameField);
		GUI.typed = "New";
		Engine.Frame();
		Host.Run("press button_ok");

		Assert.Equal(notice, GameObject.Find("option_notice").GetComponent<GUIText>().text);
		Assert.Equal("Old", PlayerPrefs.GetString("name"));
		Assert.Equal(lang, PlayerPrefs.GetInt("lang"));
		Assert.Null(Application.loadedLevelName);
	}

	[Fact]
	public void AdEnumsNumberTheirMembersFromZeroInOrder() {
		// DECEMBER is the twelfth member, counted from zero.
		Assert.Equal(11, (int)AdMonth.DECEMBER);
		Assert.Equal(4, (int)AdSize.SMART_BANNER);
		Assert.Equal(2, (int)AdHorizontalPosition.RIGHT);
	}
}
