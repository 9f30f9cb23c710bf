using UnityEngine;

/// <summary>
/// Menu button script; highscore_control holds one in its "bt" field.
/// </summary>
public class button_menu : MonoBehaviour {
}
