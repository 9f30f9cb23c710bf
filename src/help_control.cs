/*
 * Shows a scrollable help screen in Vietnamese or English, chosen by the "lang" value in
 * PlayerPrefs. Start reads that value once, hides one of the two back buttons, and builds both
 * help texts. OnGUI then redraws the title and the chosen text every GUI event. The text sits in a
 * scroll view whose scroll position is kept between frames in scrollPos. The layout rectangles are
 * fractions of the screen size.
 */
using UnityEngine;

public class help_control : MonoBehaviour {

	/// <summary>
	/// Language code read once in Start; OnGUI shows the Vietnamese text only when it is 2 and the
	/// English text for any other value.
	/// </summary>
	private int lang;
	/// <summary>
	/// Both texts are built in full in Start, so switching the language later needs only a change
	/// to lang.
	/// </summary>
	private string content_vn;
	private string content_en;

	/// <summary>
	/// The two styles are created once and their size and colour are set again on every OnGUI call,
	/// so a changed screen width is picked up each frame.
	/// </summary>
	private GUIStyle style1 = new GUIStyle();
	private GUIStyle style2 = new GUIStyle();
	private int fontSize = 10;

    /// <summary>
    /// Holds the scroll offset across OnGUI calls; BeginScrollView reads it and returns the updated
    /// value.
    /// </summary>
    private Vector2 scrollPos = new Vector2(0, 0);
	/// <summary>
	/// Computed once, when the component is created, from the screen size at that moment. On a
	/// 1280x720 screen this gives x≈110.9, y=162, width≈1109.3, height=477.
	/// </summary>
	private Rect scrollRect = new Rect(Screen.width*1.3f/15,Screen.height*1.8f/8,Screen.width*13/15,Screen.height*5.3f/8);
	/// <summary>
	/// The content area is 2.1 screen heights tall, taller than the visible area, which is what
	/// makes vertical scrolling possible. On a 720-high screen it is 1512 pixels against 477
	/// visible.
	/// </summary>
	private Rect scrollViewRect = new Rect(0,0,Screen.width*1.25f/15,Screen.height*2.1f);

    // Use this for initialization
    void Start () {

		// GetInt returns 0 when the key has never been saved, so that case falls into the else
		// branch below and to the English text in OnGUI.
		lang = PlayerPrefs.GetInt("lang");

		// Only the value 1 hides "button_back". Every other value, including 0, hides
		// "button_back_en". Find must locate an active object with that name, or SetActive is
		// called on null.
		if(lang==1){
			GameObject.Find("button_back").SetActive(false);
		}
		else{
			GameObject.Find("button_back_en").SetActive(false);
		}

		// Paragraphs are joined with NewLine; a pair of NewLines leaves a blank line between
		// items.
		content_vn = "+ CÁCH ĐIỀU KHIỂN:";
		content_vn += System.Environment.NewLine;
		content_vn += "- Nghiêng điện thoại sang phải để rẽ phải, nghiêng điện thoại sang trái để rẽ trái, giữ nguyên để đi thẳng.";
		content_vn += System.Environment.NewLine;
		content_vn += System.Environment.NewLine;
		content_vn += "- Nhấn vào màn hình gần vị trí tầu địch để bắn.";
		content_vn += System.Environment.NewLine;
		content_vn += System.Environment.NewLine;
		content_vn += "+ MỤC TIÊU:";
		content_vn += System.Environment.NewLine;
		content_vn += "- Lái tầu và cố gắng tiếp cận giàn khoan. Trong quá trình tiếp cận, hạn chế tối đa va chạm với các tầu địch, bắn cháy càng nhiều tầu địch càng tốt.";
		content_vn += System.Environment.NewLine;
		content_vn += System.Environment.NewLine;
		content_vn += "- Mỗi level chơi thành công khi tầu tiếp cận được với giàn khoan. Kết thúc 1 level sẽ sang level mới với độ khó cao hơn. Điểm số của mỗi level được tính bằng số lượng tầu địch bị tiêu diệt.";
		content_vn += System.Environment.NewLine;
		content_vn += System.Environment.NewLine;

		content_vn += "+ CHÚ Ý:";
		content_vn += System.Environment.NewLine;
		content_vn += "- Có thể xác định vị trí và hướng đi của tầu mình và tầu địch thông qua bản đồ trên góc trên bên phải màn hình. Trên bản đồ, ở chính giữa là giàn khoan, tầu mình hiện mầu xanh, tầu địch hiện mầu vàng và mầu đỏ.";
		content_vn += System.Environment.NewLine;
		content_vn += System.Environment.NewLine;

		content_vn += "- Khi tầu mình nằm ngoài phạm vi theo dõi của tầu địch (chữ Rada phía trên bên phải mầu trắng), đây là vùng an toàn và các tầu địch sẽ di chuyển tự do quanh giàn khoan. Khi tầu mình tiến vào khu vực theo dõi của tầu địch (chữ Rada phía trên bên phải chuyển sang mầu đỏ), các tầu nhỏ của địch (trên bản đồ hiện mầu vàng) sẽ chủ động đuổi theo và đâm va với tầu mình. Các tầu lớn của địch sẽ tiếp tục di chuyển tự do quanh giàn khoan nhưng sẽ chủ động bắn tầu mình nếu tầu mình đi gần nó.";
		content_vn += System.Environment.NewLine;
		content_vn += System.Environment.NewLine;

		content_vn += "- Cố gắng tránh va chạm với các tầu địch, mỗi lần va chạm tầu mình sẽ bị trừ máu. Đặc biệt cố gắng tránh xa các tầu lớn của địch (trên bản đồ hiện mầu đỏ) vì chúng sẽ bắn khi tầu mình đến gần.";
		content_vn += System.Environment.NewLine;
		content_vn += System.Environment.NewLine;

		content_vn += "- Mỗi lần va chạm với tầu địch hoặc bị bắn sẽ bị trừ một lượng máu, level càng cao thì càng bị trừ nhiều.";
		content_vn += System.Environment.NewLine;
		content_vn += System.Environment.NewLine;

		content_vn += "- Độ khó tăng dần theo level. Ở level 1, chỉ cần bắn trúng 1 lần là tầu địch cháy. Level càng cao, càng phải bắn trúng nhiều lần hơn để có thể tiêu diệt 1 tầu địch. Level càng cao số tầu địch cũng tăng lên.";
		content_vn += System.Environment.NewLine;
		content_vn += System.Environment.NewLine;

		content_vn += "- Ngoài ra, sẽ có biểu tượng hình trái tim và hình 3 mũi tên mầu đỏ xuất hiện trên mặt biển là biểu tượng để ăn máu và tốc độ, ăn máu sẽ thêm 25% máu, ăn tốc độ sẽ tăng 50% tốc độ. Mỗi level chỉ được ăn 1 lần, vị trí xuất hiện ngẫu nhiên.";
		content_vn += System.Environment.NewLine;


		// Same layout as the Vietnamese text: section headings, then items separated by blank
		// lines.
		content_en = "+ CONTROL:";
		content_en += System.Environment.NewLine;
		content_en += "- Turn the phone to the left to turn left, turn the phone to the right to turn right, hold still to go straight.";
		content_en += System.Environment.NewLine;
		content_en += System.Environment.NewLine;
		content_en += "- Touch on enemy to shoot.";
		content_en += System.Environment.NewLine;
		content_en += System.Environment.NewLine;
		content_en += "+ GAME TARGET:";
		content_en += System.Environment.NewLine;
		content_en += "- Steer the ship and try to approach the oil rig. Avoid to crash with enemy ships, shoot down enemy ships as many as possible.";
		content_en += System.Environment.NewLine;
		content_en += System.Environment.NewLine;
		content_en += "- Each level will success when player ship reach the oil rig. Game will come to a new level with more difficulty. Score for each completed level will be calculated based on the number of enemy ships that you have shot down.";
		content_en += System.Environment.NewLine;
		content_en += System.Environment.NewLine;

		content_en += "+ ATTENTION:";
		content_en += System.Environment.NewLine;
		content_en += "- We can see the location and moving direction of player ship and enemy ships on the map (on the upper right corner). On the map, the oil rig is in the center, player ship is blue, enemy ship is yellow and red.";
		content_en += System.Environment.NewLine;
		content_en += System.Environment.NewLine;

		content_en += "- When player ship is out of enemy detectable area (the word Rada on the upper right corner is white), this is the safe zone and enemy ships will moving freely around the oil rig. When player ship come to the enemy detectable area (the word Rada on upper right corner turns to red), small enemy ships (yellow symbol on the map) will actively follow and try to crash with player ship. Big enemy ships will continue to move around the oil rig but will shoot if player ship come in range.";
		content_en += System.Environment.NewLine;
		content_en += System.Environment.NewLine;

		content_en += "- Avoid to crash with enemy ships, health will be deducted after each crash. Especially try to keep away from big enemy ships (red symbol on the map) because they will shoot when player ship come in range.";
		content_en += System.Environment.NewLine;
		content_en += System.Environment.NewLine;

		content_en += "- An amount of health will be deducted after each crash or being shot. The higher level, the more amount of health will be deducted. Mission will fail when health is 0%.";
		content_en += System.Environment.NewLine;
		content_en += System.Environment.NewLine;

		content_en += "- The difficulty will increase by level. In level 1, enemy ship will be shot down after just one shot. The higher level, the larger number of shot will be needed to shot down a ship. The number of enemy ship will also increase by levels.";
		content_en += System.Environment.NewLine;
		content_en += System.Environment.NewLine;

		content_en += "- In addition, there will have a heart and a triple arrow symbol appear on the sea, that is the symbol for getting 25% health or increase 50% speed. It will appear in random location.";
		content_en += System.Environment.NewLine;



	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI () {

		// Screen.width / 120 is integer division before the multiply, so the size steps in threes.
		// For example, 1280 / 120 = 10, times 3 = 30, while 1300 gives the same 30.
		fontSize = Mathf.Abs(Screen.width / 120*3);
		// The title is drawn 5 points larger than the body text.
		style1.fontSize = fontSize+5;
		style1.normal.textColor = Color.yellow;
		style2.fontSize = fontSize;
		// Word wrap keeps each long paragraph inside the label's width; without it a paragraph
		// would run off to the right as one line.
		style2.wordWrap = true;
		style2.normal.textColor = Color.white;

		if(lang==2){
			GUI.Label(new Rect(Screen.width*1/2-50, Screen.height*2.5f/16, 100, 100), "HƯỚNG DẪN", style1);

		    // The returned position must be stored back in scrollPos, or a drag would be lost on
		    // the next frame. Each BeginScrollView must be paired with the EndScrollView below.
		    scrollPos = GUI.BeginScrollView(scrollRect, scrollPos, scrollViewRect);
			// Coordinates here are relative to the scroll content, so (0, 0) is its top-left
			// corner.
			GUI.Label(new Rect(0, 0, Screen.width*12.5f/15, Screen.height*2.5f), content_vn, style2);
		    GUI.EndScrollView();
		}
		else{
			GUI.Label(new Rect(Screen.width*1/2-50, Screen.height*2.5f/16, 100, 100), "INSTRUCTIONS", style1);
			
			scrollPos = GUI.BeginScrollView (scrollRect, scrollPos, scrollViewRect);
			GUI.Label(new Rect(0, 0, Screen.width*12.5f/15, Screen.height*2.5f), content_en, style2);
			GUI.EndScrollView ();
		}
	}
}
