/*
 * Shows a page picker with one numbered cell per page and starts it centred on the current page.
 * The user changes the centred cell by scrolling or with the arrow buttons. Decide passes the page
 * number parsed from the centred cell's name to pageChangeFunc, and PlayAnimation drives the in
 * and out animations.
 */
using System.Collections.Generic;
using UnityEngine;

public class CCostumeNewPageJumpWindow : MonoBehaviour
{
    public Animator m_Anim;
    /// <summary>
    /// Stays false until the first PlayAnimation call; m_bDisp records whether the picker was last
    /// animated in.
    /// </summary>
    private bool m_bPlayInit = false;
    private bool m_bDisp = false;

    public UIScrollView m_ScrollView;
    public UICenterOnChild m_ScrollCentor;

    public GameObject m_PageBase;
    public GameObject m_PageGrid;
    private List<GameObject> m_PageList = new List<GameObject>();

    public delegate void onPageChange(int a_iDiff);
    public onPageChange pageChangeFunc;

    /// <summary>
    /// Starts at -1 so the first SetNow always builds the page cells.
    /// </summary>
    private int m_iPageMax = -1;
    private int m_iPageNow;

    /// <summary>
    /// Rebuilds the cells only when the page count changes, naming each one by its 1-based number
    /// for later parsing. Scroll view and clip offset then move by opposite amounts. For example,
    /// with cellHeight 60 and page 3, the view moves to y 120 and the clip offset to -120.
    /// </summary>
    public void SetNow(int a_iNow, int a_iMax)
    {
        m_iPageNow = a_iNow;

        if (m_iPageMax != a_iMax)
        {
            m_iPageMax = a_iMax;

            Release();
            for (int ii = 0; ii < m_iPageMax; ++ii)
            {
                string str = (ii + 1).ToString();

                GameObject obj = Instantiate(m_PageBase);
                obj.name = str;
                obj.FindDeep("Label").GetComponent<UILabel>().text = str;

                m_PageList.Add(obj);

                m_PageGrid.GetComponent<UIGrid>().AddChild(obj.transform);

                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;

                obj.SetActive(true);

            }
            m_PageGrid.GetComponent<UIGrid>().Reposition();
        }

        float cellHeight = m_PageGrid.GetComponent<UIGrid>().cellHeight;

        m_ScrollView.transform.localPosition = new Vector3(0.0f, cellHeight * (m_iPageNow - 1), 0.0f);
        m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0.0f, cellHeight * -1.0f * (m_iPageNow - 1));

        m_ScrollCentor.Recenter();
    }

    public void Release()
    {
        foreach (GameObject Page in m_PageList)
        {
            Page.transform.parent = null;
            // Detaching first removes the cell from the grid before DestroyImmediate runs.
            GameObject.DestroyImmediate(Page);
        }
        m_PageList.Clear();
    }

    public void PlayAnimation(bool a_bIn)
    {
        if (m_Anim == null)
        {
            return;
        }

        // Ignores a request for the state already shown, so in and out animations are not
        // replayed.
        if (m_bDisp == a_bIn)
        {
            return;
        }

        if (a_bIn)
        {
            m_Anim.Play("CostumeNewPageJumpIn");
        }
        else
        {
            m_Anim.Play("CostumeNewPageJumpOut");
        }

        m_bPlayInit = true;
        m_bDisp = a_bIn;
    }

    /// <summary>
    /// Returns true before any animation has played. After that, it returns true only when the
    /// current state's normalizedTime has reached 1.
    /// </summary>
    public bool IsPlayingAnimation()
    {
        if (m_bPlayInit == false)
        {
            return true;
        }

        bool bFlag = false;

        if (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            bFlag = true;
        }

        return bFlag;
    }

    public void Decide()
    {
        if (pageChangeFunc != null)
        {
            // The centred object's name must parse as an int, which holds for the cells SetNow
            // creates.
            int iPage = int.Parse(m_ScrollCentor.centeredObject.name);
            pageChangeFunc(iPage);
        }
        PlayAnimation(false);
    }

    public void Cancel()
    {
        PlayAnimation(false);
    }

    /// <summary>
    /// Syncs m_iPageNow to the centred cell first, so the arrow steps from what is visible, then
    /// advances one page with clamping. For example, centred "5" with 5 pages stays on 5.
    /// </summary>
    public void onPageAdd()
    {
        int iPageDetail = int.Parse(m_ScrollCentor.centeredObject.name);
        SetPage(iPageDetail);

        SetPage(m_iPageNow + 1);
        m_ScrollCentor.CenterOn(m_PageList[m_iPageNow - 1].transform);
        m_Anim.Play("CostumeNewPageJumpArrowDown");
    }
    public void onPageSub()
    {
        int iPageDetail = int.Parse(m_ScrollCentor.centeredObject.name);
        SetPage(iPageDetail);

        SetPage(m_iPageNow - 1);
        m_ScrollCentor.CenterOn(m_PageList[m_iPageNow - 1].transform);
        m_Anim.Play("CostumeNewPageJumpArrowUp");
    }

    /// <summary>
    /// Clamps the page into 1 to m_iPageMax; the first branch wins if m_iPageMax is below 1.
    /// </summary>
    private void SetPage(int a_iPage)
    {
        int iPage = a_iPage;

        if (iPage > m_iPageMax)
        {
            iPage = m_iPageMax;
        }
        else if (iPage < 1)
        {
            iPage = 1;
        }

        m_iPageNow = iPage;
    }
}
