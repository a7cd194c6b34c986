/*
 * Five task states; Init is 0, so it is the default value.
 */
namespace CielaSpike
{
	public enum TaskState
	{
		Init,
		Running,
		Done,
		Cancelled,
		Error
	}
}
