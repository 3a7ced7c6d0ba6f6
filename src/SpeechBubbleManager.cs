using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows short texts in the world (picked-up weapons, ammo) as copies of the "SpeechBubble" prefab,
/// whose object holds a Text.
/// </summary>
public class SpeechBubbleManager : MonoBehaviour
{
    public static SpeechBubbleManager Instance;

    /// <summary>
    /// Seconds a bubble shown with disappear stays up.
    /// </summary>
    public float bubbleLifeTime = 1.5f;

    void Awake()
    {
        // The first instance wins, and later ones never replace it.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Shows the text at the position, where it stays (it does not follow the player). With
    /// disappear it goes away after bubbleLifeTime seconds.
    /// </summary>
    public void ShowSpeechBubbleNotFollowPLayer(string text, Vector3 position, bool disappear)
    {
        Object prefab = Resources.Load("SpeechBubble");
        if (prefab == null)
        {
            Debug.Log("SpeechBubbleManager: no SpeechBubble prefab, not shown: " + text);
            return;
        }
        GameObject speechBubble = (GameObject)Instantiate(prefab, position, Quaternion.identity);
        speechBubble.GetComponentInChildren<Text>().text = text;
        if (disappear)
        {
            StartCoroutine(DestroyLater(speechBubble));
        }
    }

    IEnumerator DestroyLater(GameObject speechBubble)
    {
        yield return new WaitForSeconds(bubbleLifeTime);
        // The bubble may already be gone with its scene.
        if (speechBubble != null)
        {
            Destroy(speechBubble);
        }
    }
}
