using UnityEngine;

/// <summary>
/// The large log on "LargeLogWindow". It is NGUI's UITextList as it is; the scripts only call
/// Add(string), with the same [RRGGBB]…[-] markup as the small log.
/// </summary>
public class UITextListLarge : UITextList {
}
