namespace fentarix.flying.core
{
	/// <summary>
	/// A manager that MainFrame.Start initializes when the game launches.
	/// </summary>
	public interface IManager
	{
		void Initialize();
	}
}
