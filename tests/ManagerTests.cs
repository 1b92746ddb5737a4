/*
 * Checks the Manager lifecycle through a subclass that counts each hook call. Initialize runs its
 * hook once until TearDown, and Update and TearDown reach their hooks only while the manager is
 * initialized. An Initialize whose hook throws leaves the manager uninitialized.
 */
using System;
using Xunit;

namespace tools.Tests
{
    public class ManagerTests
    {
        /// <summary>
        /// Counts the hooks' calls and doubles the delta it is given.
        /// </summary>
        private class RecordingManager : Manager
        {
            /// <summary>
            /// Public so the tests can read the counts and switch m_Throw between calls.
            /// </summary>
            public int m_Initializes;
            public int m_Updates;
            public int m_TearDowns;
            public bool m_Throw;

            protected override void DoInitialize()
            {
                m_Initializes++;
                // The count rises before the throw, so a failed attempt still counts.
                if (m_Throw)
                {
                    throw new InvalidOperationException("setup failed");
                }
            }

            protected override void DoUpdate(ref int deltaTime)
            {
                m_Updates++;
                // Shows that the ref delta passed to Update reaches the hook and comes back
                // changed: 16 becomes 32.
                deltaTime *= 2;
            }

            protected override void DoTearDown()
            {
                m_TearDowns++;
            }
        }

        [Fact]
        public void Lifecycle_ReachesEachHook()
        {
            RecordingManager theManager = new RecordingManager();
            int theDelta = 16;

            theManager.Initialize();
            theManager.Update(ref theDelta);
            theManager.TearDown();

            Assert.Equal(1, theManager.m_Initializes);
            Assert.Equal(1, theManager.m_Updates);
            Assert.Equal(32, theDelta);
            Assert.Equal(1, theManager.m_TearDowns);
        }

        [Fact]
        public void Initialize_RunsOnceUntilTearDownAndUpdateNeedsIt()
        {
            RecordingManager theManager = new RecordingManager();
            int theDelta = 16;

            // Before any Initialize, neither call reaches its hook.
            theManager.TearDown();
            theManager.Update(ref theDelta);
            Assert.Equal(0, theManager.m_TearDowns);
            Assert.Equal(0, theManager.m_Updates);

            theManager.Initialize();
            // The second call finds the manager already initialized and skips the hook.
            theManager.Initialize();
            Assert.Equal(1, theManager.m_Initializes);

            theManager.TearDown();
            // After TearDown the manager is uninitialized again, so Update is skipped and the
            // delta stays 16, while Initialize runs its hook a second time.
            theManager.Update(ref theDelta);
            theManager.Initialize();
            Assert.Equal(0, theManager.m_Updates);
            Assert.Equal(16, theDelta);
            Assert.Equal(2, theManager.m_Initializes);
        }

        [Fact]
        public void Initialize_ThatThrowsLeavesManagerUninitialized()
        {
            RecordingManager theManager = new RecordingManager { m_Throw = true };
            int theDelta = 16;

            Assert.Throws<InvalidOperationException>(() => theManager.Initialize());
            theManager.Update(ref theDelta);
            Assert.Equal(0, theManager.m_Updates);

            theManager.m_Throw = false;
            theManager.Initialize();
            // Two counts: the attempt that threw plus this one.
            Assert.Equal(2, theManager.m_Initializes);
        }
    }
}
