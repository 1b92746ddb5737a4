namespace tools
{
	/// <summary>
	/// Manager interface.
	/// 
	/// This interface describes what a manager must do. The interface specifies
	/// what methods must be implemented, and concrete classes perform the logic.
	/// </summary>
	public interface IManager
	{
		#region Special methods
		/// <summary>
		/// Sets up the manager so it is ready for use.
		/// </summary>
		void Initialize();

		/// <summary>
		/// Cleans up the manager after use.
		/// </summary>
		void TearDown();
		
		/// <summary>
		/// Update the manager each frame.
		/// </summary>
		void Update(ref int deltaTime);
		#endregion
	}
}
