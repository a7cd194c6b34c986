/*
 * Animates an experience bar and level label on the result screen. The owner supplies
 * GetInitExpValue and GetNextExpValue, the start and end of each level's experience range, and
 * must set them before anything else runs. SetValue places the bar at the starting experience. The
 * ExpAnim coroutine then fills it at a fixed rate and raises the level each time a threshold is
 * passed. AnimEnd snaps everything to the final experience and level, either at the end of ExpAnim
 * or when called directly.
 */
using System;
using System.Collections;
using UnityEngine;

public class CResultExpGauge : MonoBehaviour
{
    [SerializeField] private UISlider m_slider;
    [SerializeField] private UILabel lvLabel;
    [SerializeField] private UILabel lvLabelShade;
    [SerializeField] private UILabel nextLabel;
    [SerializeField] private UILabel nextLabelShade;
    [SerializeField] private UISprite lvUpEffect;
    /// <summary>
    /// At 60 per second, 120 experience takes about 2 seconds to fill.
    /// </summary>
    private float addExpSpeed = 60f;	//１秒間の加算量

    public Func<int, int> GetInitExpValue;
    public Func<int, int> GetNextExpValue;

    /// <summary>
    /// Both setters write to the label and its shade and clamp negatives to 0.
    /// </summary>
    private int nextLabelNum
    {
        set
        {
            nextLabel.text = Mathf.Max(0, value).ToString();
            nextLabelShade.text = Mathf.Max(0, value).ToString();
        }
    }

    private int lvLabelNum
    {
        set
        {
            lvLabel.text = Mathf.Max(0, value).ToString();
            lvLabelShade.text = Mathf.Max(0, value).ToString();
        }
    }

    private float dispExp;
    private int dispLevel;
    private int fromExp;
    private int toExp;
    private int toLevel;

    void Awake()
    {
        lvUpEffect.gameObject.SetActive(false);
    }

    public void SetValue(int fromExp, int toExp, int level)
    {
        // Raises dispLevel until the level's upper bound reaches fromExp. dispLevel is never
        // reset, so it only climbs from whatever the last call left.
        while (GetNextExpValue(dispLevel) < fromExp)
        {
            dispLevel++;
        }

        this.fromExp = fromExp;
        this.toExp = toExp;
        toLevel = level;
        dispExp = fromExp;
        float min = GetInitExpValue(dispLevel);
        float max = GetNextExpValue(dispLevel);
        // Fraction through the current level. Example: range 100..200 and fromExp 150 give 0.5,
        // and the next-level label shows 50.
        m_slider.value = (fromExp - min) / (max - min);
        lvLabelNum = dispLevel;
        nextLabelNum = (int)(max - dispExp);
    }

    public IEnumerator ExpAnim()
    {
        while (dispExp < toExp)
        {
            float min = GetInitExpValue(dispLevel);
            float max = GetNextExpValue(dispLevel);
            m_slider.value = Mathf.Clamp((dispExp - min) / (max - min), 0f, 1f);
            lvLabelNum = dispLevel;
            nextLabelNum = (int)Mathf.Max(max - dispExp, 0);
            // Passing the level's upper bound plays the sound and effect, then moves to the next
            // level's range on the following frame.
            if (max < dispExp)
            {
                CExSound.Play(CExSound.KIND.RESULT_LVUP);
                ShowLevelUpEffect();
                dispLevel++;
            }
            yield return null;
            dispExp += addExpSpeed * Time.deltaTime;
        }
        AnimEnd();
    }

    public void AnimEnd()
    {
        // Plays a level-up effect if the animation stopped short of the final level, for example
        // when it was skipped.
        if (dispLevel < toLevel)
        {
            ShowLevelUpEffect();
            dispLevel = toLevel;
        }
        dispExp = toExp;
        float min = GetInitExpValue(toLevel);
        float max = GetNextExpValue(toLevel);
        m_slider.value = (toExp - min) / (max - min);
        lvLabelNum = toLevel;
        nextLabelNum = (int)(max - toExp);
    }

    private void ShowLevelUpEffect()
    {
        StartCoroutine(LvUpAnim());
    }

    /// <summary>
    /// Clones the hidden effect sprite. Over 0.25 s it shrinks from scale 2 toward 1 (1 + cos 2πt)
    /// while the alpha rises from 0 to 1. It then holds for 0.5 s, and over another 0.5 s it drifts
    /// up faster each frame and fades before being destroyed.
    /// </summary>
    private IEnumerator LvUpAnim()
    {
        GameObject obj = GameObject.Instantiate(lvUpEffect.gameObject) as GameObject;
        obj.transform.parent = lvUpEffect.gameObject.transform.parent;
        obj.transform.localPosition = lvUpEffect.gameObject.transform.localPosition;
        obj.transform.localRotation = lvUpEffect.gameObject.transform.localRotation;
        obj.SetActive(true);
        UISprite lvUpSprite = obj.GetComponent<UISprite>();

        float time = 0;
        while (time < 0.25f)
        {
            float size = 1 + Mathf.Cos(time * 2 * Mathf.PI);
            obj.transform.localScale = new Vector3(size, size, 1);

            float alpha = time * 4;
            lvUpSprite.color = new Color(lvUpSprite.color.r, lvUpSprite.color.g, lvUpSprite.color.b, alpha);

            yield return null;
            time += Time.deltaTime;
        }

        obj.transform.localScale = Vector3.one;
        lvUpSprite.color = Color.white;

        yield return new WaitForSeconds(0.5f);

        time = 0;
        while (time < 0.5f)
        {
            obj.transform.localPosition += new Vector3(0, time * 10, 0);

            float alpha = 1 - time * 2;
            lvUpSprite.color = new Color(lvUpSprite.color.r, lvUpSprite.color.g, lvUpSprite.color.b, alpha);

            yield return null;
            time += Time.deltaTime;
        }

        Destroy(obj);
    }
}
