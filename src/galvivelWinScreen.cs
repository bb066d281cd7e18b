using UnityEngine;
using System.Collections;

/// <summary>
/// Galvivel win screen.
/// Simple class used to display game win screen co-routine information.
/// </summary>
[System.Serializable]
public class galvivelWinScreen : MonoBehaviour
{
    public virtual void Start()

    {
        // Requires a GUIText on the same GameObject; without one the next line throws.
        targetGuiText = ((GUIText)gameObject.GetComponent(typeof(GUIText)));
        targetGuiText.text = "Welcome to The Lepers House";
        StartCoroutine_Auto(ExplainGameStart());
    }
    
    public virtual IEnumerator ExplainGameStart()

    {
        yield return new WaitForSeconds(4);
        Reset();
        yield return new WaitForSeconds(0.5f);
        targetGuiText.text = "Use The Arrow Keys to Spin";
        yield return new WaitForSeconds(4);
        Reset();
        yield return new WaitForSeconds(0.5f);
        targetGuiText.text = "Space Key Will Shoot Your Gun";
        yield return new WaitForSeconds(4);
        Reset();
        yield return new WaitForSeconds(0.5f);
        targetGuiText.text = "The Lepers Are Coming for You!";
        yield return new WaitForSeconds(4);
        Reset();
    }
    
    public virtual IEnumerator ExplainGameLepr()

    {
        // Each hint shows for 4 seconds with a 0.5 second blank gap, except the last hint, which
        // follows the one before it with no gap.
        yield return new WaitForSeconds(3);
        Reset();
        yield return new WaitForSeconds(0.5f);
        targetGuiText.text = "Some Crazy Dude is Shooting Everyone!";
        yield return new WaitForSeconds(4);
        Reset();
        yield return new WaitForSeconds(0.5f);
        targetGuiText.text = "Use WASD to move and The Mouse to Spin";
        yield return new WaitForSeconds(4);
        Reset();
        yield return new WaitForSeconds(0.5f);
        targetGuiText.text = "Avoid His Light Beam";
        yield return new WaitForSeconds(4);
        Reset();
        targetGuiText.text = "Get to Him Before He Gets You!";
        yield return new WaitForSeconds(4);
        Reset();
    }
    
    public virtual void Update()

    {
    }
    
    /// <summary>
    /// Shows "You Win" or "You Lose" for 3 seconds, then starts the opposing role's hints as a
    /// separate coroutine, so this one finishes first.
    /// </summary>
    public virtual IEnumerator InitWinner(bool bWin)

    {
        string strText = null;
        if (bWin)
            strText = "Win";
        else
            strText = "Lose";
        targetGuiText.text = (strDisplay + " ") + strText;
        yield return new WaitForSeconds(3);
        StartCoroutine_Auto(ExplainGameLepr());
    }

    /// <summary>
    /// Clears the text rather than hiding the component, so later hints can reuse the same GUIText.
    /// The Editor also sends Reset when the component is added or reset, before Start has found the
    /// GUIText; then there is nothing to clear.
    /// </summary>
    public virtual void Reset()
    {
        if (targetGuiText != null)
            targetGuiText.text = string.Empty;
    }
    
    private string strDisplay = "You";
    private GUIText targetGuiText;
}
