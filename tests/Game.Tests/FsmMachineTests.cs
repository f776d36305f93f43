/*
 * Checks when InitStatesMachine switches states. NextState only records the next state; the
 * following Update releases the current one, enters the next and updates it, all with that
 * Update's data. LoggingState writes each call as name, method and m_step into a shared list, so
 * each test compares the exact call order.
 */
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The switch order of FSMMachine, through the game's InitStatesMachine (the machine GS_Init drives).
    /// </summary>
    public class FsmMachineTests
    {
        private class LoggingState : InitState
        {
            private readonly string m_name;
            private readonly List<string> m_log;

            /// <summary>
            /// When set, Enter asks the machine for this state, showing that a switch requested
            /// during Enter is not taken in the same Update.
            /// </summary>
            public InitState m_nextOnEnter;

            public LoggingState(string name, List<string> log)
            {
                m_name = name;
                m_log = log;
            }

            public override void Enter(InitStatesData data)
            {
                // m_step tells which Update's data reached the call; it is 0 when left unset.
                m_log.Add(m_name + ".Enter " + data.m_step);
                if (m_nextOnEnter != null)
                {
                    data.m_machine.NextState(m_nextOnEnter);
                }
            }

            public override void Update(InitStatesData data)
            {
                m_log.Add(m_name + ".Update " + data.m_step);
            }

            public override void Release(InitStatesData data)
            {
                m_log.Add(m_name + ".Release " + data.m_step);
            }
        }

        [Fact]
        public void UpdateReleasesOldThenEntersAndUpdatesNewWithItsData()
        {
            List<string> log = new List<string>();
            InitStatesMachine machine = new InitStatesMachine();
            LoggingState a = new LoggingState("A", log);
            LoggingState b = new LoggingState("B", log);
            machine.NextState(a);
            machine.Update(new InitStatesData { m_machine = machine, m_step = 1 });
            machine.NextState(b);
            machine.Update(new InitStatesData { m_machine = machine, m_step = 2 });

            // A.Release 2: the old state is released with the data of the Update that switches,
            // not with the data it entered with.
            Assert.Equal(new[] { "A.Enter 1", "A.Update 1", "A.Release 2", "B.Enter 2", "B.Update 2" }, log);
            Assert.Same(b, machine.GetState());
            // The pending state is cleared once taken.
            Assert.Null(machine.GetNextState());
        }

        [Fact]
        public void NextStateChangesNothingUntilUpdateWhichHandsItsDataToEnter()
        {
            // As GS_Init does: the next state is set before its data exists.
            List<string> log = new List<string>();
            InitStatesMachine machine = new InitStatesMachine();
            LoggingState a = new LoggingState("A", log);
            machine.NextState(a);

            // Before any Update there is no current state; the request only sits in the next slot.
            Assert.Null(machine.GetState());
            Assert.Same(a, machine.GetNextState());
            Assert.Empty(log);

            machine.Update(new InitStatesData { m_machine = machine, m_step = 7 });
            Assert.Equal(new[] { "A.Enter 7", "A.Update 7" }, log);
            Assert.Same(a, machine.GetState());
        }

        [Fact]
        public void NextStateCalledInEnterWaitsForTheFollowingUpdate()
        {
            List<string> log = new List<string>();
            InitStatesMachine machine = new InitStatesMachine();
            LoggingState b = new LoggingState("B", log);
            LoggingState a = new LoggingState("A", log) { m_nextOnEnter = b };
            InitStatesData data = new InitStatesData { m_machine = machine };
            machine.NextState(a);
            machine.Update(data);

            Assert.Equal(new[] { "A.Enter 0", "A.Update 0" }, log);
            Assert.Same(a, machine.GetState());
            // B, requested in A's Enter, stays pending, so A is the state updated in this call.
            Assert.Same(b, machine.GetNextState());

            machine.Update(data);
            // The next Update takes B, releasing A first.
            Assert.Equal(new[] { "A.Enter 0", "A.Update 0", "A.Release 0", "B.Enter 0", "B.Update 0" }, log);
        }
    }
}
