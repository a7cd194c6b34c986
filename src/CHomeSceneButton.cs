/*
 * A home-screen button. During Initialize it finds an optional balloon child by name, along with a
 * label inside it, and it exposes setters for the balloon's visibility and text. It also offers
 * reflection helpers. GetMethods lists the public void instance methods of each MonoBehaviour on a
 * target, and GetNames turns such a list into display strings after a leading placeholder,
 * reporting where an earlier choice sits.
 */
using com.solvedex.harvest;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

public class CHomeSceneButton : CHTButton
{
    [SerializeField]
    protected EHomeSceneButton m_homeSceneButtonId;

    [Tooltip("未実装")]
    [SerializeField]
    protected bool m_autoSettings;


    [SerializeField]
    protected GameObject m_balloon;
    [SerializeField]
    protected UILabel m_balloonLabel;

    [SerializeField]
    protected string m_balloonName  = "BaloonNew";
    
    [SerializeField]
    protected string m_balloonLabelName = "Count";
    
    /// <summary>
    /// 初期化
    /// </summary>
    /// <returns></returns>
    protected override CHTMonoBehaviour Initialize()
    {
        // Looked up by the serialized name, which replaces any reference set in the Inspector. The
        // label is searched only when a balloon was found.
        m_balloon      = GameObjectUtil.GetChild(gameObject, m_balloonName, false);

        if (IsExist(m_balloon))
        {
            m_balloonLabel = GameObjectUtil.GetCompByPath<UILabel>(m_balloon, m_balloonLabelName);
        }

        return (base.Initialize());
    }

    public void SetBalloonActive(bool active)
    {
        // Requires Initialize to have found the balloon.
        m_balloon.SetActive(active);
    }

    public void SetBalloonLabelString(string msg)
    {
        Log.Info("[ButtonID:" + m_homeSceneButtonId + "] SetBalloonLabelString() Message Is [" + msg + "]", Log.ERichTextColor.normal);
        // Requires Initialize to have found the label.
        m_balloonLabel.text = msg.ToString();
    }

    /// <summary>
    /// Inspector用
    /// </summary>
    public override void DrawOnInspectorGUISlider1()
    {
        base.DrawOnInspectorGUISlider1();
    }

    public List<Entry> GetMethods(GameObject target)
    {
        MonoBehaviour[] mbs = target.GetComponents<MonoBehaviour>();
        List<Entry> list = new List<Entry>();

        for (int b = 0, bmax = mbs.Length; b < bmax; ++b)
        {
            MonoBehaviour mb = mbs[b];
            // Null entries, such as components whose script is missing, are skipped.
            if (mb == null) continue;

            MethodInfo[] methods = mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance);

            for (int a = 0; a < methods.Length; ++a)
            {
                MethodInfo mi = methods[a];

                // GetMethods with these flags includes inherited public methods. Only void ones
                // are kept, and the Unity messaging helpers and property setters are filtered out
                // below.
                if (mi.ReturnType == typeof(void))
                {
                    string name = mi.Name;

                    // Ignore these messages
                    if (name == "Invoke")                   continue;
                    if (name == "InvokeRepeating")          continue;
                    if (name == "CancelInvoke")             continue;
                    if (name == "StopCoroutine")            continue;
                    if (name == "StopAllCoroutines")        continue;
                    if (name == "BroadcastMessage")         continue;
                    if (name.StartsWith("SendMessage"))     continue;
                    if (name.StartsWith("set_"))            continue;

                    // Add to the list
                    var entry       = new Entry();
                    entry.target    = mb;
                    entry.name      = mi.Name;
                    list.Add(entry);
                }
            }
        }
        return (list);
    }

    public static string[] GetNames(List<Entry> list, string choice, out int index)
    {
        index = 0;
        // Slot 0 holds the placeholder or the current choice, so list entry i lands at names[i+1].
        // An empty list returns just that one string.
        string[] names  = new string[list.Count + 1];
        names[0]        = string.IsNullOrEmpty(choice) ? "<Choose>" : choice;

        for (int i = 0; i < list.Count; )
        {
            var ent = list[i];
            string name = "<null>";

            if (ent.target != null)
            {
                string typeName = ent.target.GetType().ToString();
                // Only the text after the last '/' is kept. A name with no '/' is used whole.
                int ext = typeName.LastIndexOf('/');
                if (ext > 0) typeName = typeName.Substring(ext + 1);

                name = string.IsNullOrEmpty(ent.name) ? typeName : (typeName + "/" + ent.name);
            }


            // The pre-increment both advances the loop and writes one slot past the list position.
            names[++i] = name;

            // Keeps the first match. The index stays 0 when the choice is empty or not found.
            if (index == 0 && string.Equals(name, choice)) index = i;
        }

        return (names);
    }

    public class Entry
    {
        public Component target;
        public string name;
    }

}
