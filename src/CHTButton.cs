using UnityEngine;

/// <summary>
/// ボタンの基底クラスです
/// <para>Awake で Initialize を呼び、派生クラスが子の参照を取ります</para>
/// </summary>
public class CHTButton : CHTMonoBehaviour
{
    /// <summary>
    /// 生成時
    /// </summary>
    void Awake()
    {
        Initialize();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <returns>自身</returns>
    protected virtual CHTMonoBehaviour Initialize()
    {
        return (this);
    }

    /// <summary>
    /// Inspector用
    /// </summary>
    public virtual void DrawOnInspectorGUISlider1()
    {
    }
}
