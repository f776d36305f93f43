using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// TimeTaskManager's timing at the engine's 0.02 s fixed step (Time.fixedDeltaTime, which is all the
    /// manager reads): one Update per fixed step, as Game.FixedUpdate calls it. A manager of the test's
    /// own, so that the tasks of a game session running in the same process are not moved on.
    /// </summary>
    public class TimeTaskManagerTests
    {
        private readonly TimeTaskManager m_manager = new TimeTaskManager();
        private readonly List<string> m_log = new List<string>();
        private int m_step = 0;

        private void Steps(int count)
        {
            for (int i = 0; i < count; ++i)
            {
                ++m_step;
                m_manager.Update();
            }
        }

        private void Log(string what)
        {
            m_log.Add(what + " " + m_step);
        }

        [Fact]
        public void OneShotTaskFiresOnceOnTheFifthStepWithItsParam()
        {
            m_manager.AddTask(p => Log("fun " + p), 0.1f, "param");
            Steps(10);

            Assert.Equal(new[] { "fun param 5" }, m_log);
        }

        [Fact]
        public void IntervalTaskCallsFunEachIntervalThenOver()
        {
            m_manager.AddTask(p => Log("fun " + p), 0.1f, 0.04f, () => Log("over"), 9);
            Steps(10);

            Assert.Equal(new[] { "fun 9 2", "fun 9 4", "over 5" }, m_log);
        }

        [Fact]
        public void RemovedTaskNeverFiresEvenWhenRemovedEarlierInTheSameUpdate()
        {
            TimeTask later = m_manager.AddTask(p => Log("later"), 0.1f);
            Steps(2);
            m_manager.RemoveTask(later);

            TimeTask second = null;
            m_manager.AddTask(p => { Log("first"); m_manager.RemoveTask(second); }, 0.02f);
            second = m_manager.AddTask(p => Log("second"), 0.02f);
            Steps(10);

            Assert.Equal(new[] { "first 3" }, m_log);
        }

        [Fact]
        public void TaskAddedDuringAnUpdateStartsCountingInTheNext()
        {
            // The adder stays in the list after it adds, as an interval task does.
            bool added = false;
            m_manager.AddTask(p =>
            {
                if (!added)
                {
                    added = true;
                    Log("adder");
                    m_manager.AddTask(q => Log("added"), 0.04f);
                }
            }, 1f, 0.02f);
            Steps(10);

            Assert.Equal(new[] { "adder 1", "added 3" }, m_log);
        }
    }
}
