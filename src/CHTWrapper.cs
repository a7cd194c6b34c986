/// <summary>
/// プリミティブ型のラッパー
/// 値参照にしたい場合はつかう
/// </summary>
public class CHTWrapper<T> : CHTObject
{
    /// <summary>
    /// A public field, so all holders of the same wrapper see each assignment.
    /// </summary>
    public T value;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CHTWrapper( T in_value )
    {
        value = in_value;
    }
}
