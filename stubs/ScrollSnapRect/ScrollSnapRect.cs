// Stand-in for the ScrollSnapRect UI script (a paged scroll view that snaps to pages): it keeps the page
// shown, starting on startingPage; nothing is laid out or scrolled on screen.
using UnityEngine;

public class ScrollSnapRect : MonoBehaviour
{
    public int startingPage = 0;

    private int m_CurrentPage;

    private void Start() { SetPage(startingPage); }

    public void SetPage(int aPageIndex) { m_CurrentPage = aPageIndex; }
}
