/*
 * Wraps the IManager calls around a flag so subclasses override only the Do hooks: a repeated
 * Initialize runs DoInitialize once, and TearDown does nothing until initialized.
 */
namespace tools
{
    public abstract class Manager : IManager
	{
		bool m_WasInitialized;

        #region Special functions
        protected Manager()
		{
			m_WasInitialized = false;
		}

		public void Initialize()
		{
			if( !m_WasInitialized )
			{
				DoInitialize();
				m_WasInitialized = true;
			}
		}

		public void TearDown()
		{
			if( m_WasInitialized )
			{
				DoTearDown();
				m_WasInitialized = false;
			}
		}

		public void Update(ref int deltaTime)
		{
			// Updates before Initialize or after TearDown are dropped.
			if( m_WasInitialized )
			{
				DoUpdate(ref deltaTime);
			}
		}

		protected virtual void DoInitialize()
		{
		}

		protected virtual void DoTearDown()
		{
		}

		protected virtual void DoUpdate(ref int deltaTime)
		{
		}
		#endregion
	}
}
