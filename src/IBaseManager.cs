/// <summary>
/// Implementers supply one parameterless Init method with no return value or arguments.
/// </summary>
public interface IBaseManager
{
	void Init();
}
