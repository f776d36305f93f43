namespace UnityCommon
{
    /// <summary>
    /// A state of an FSMMachine over data T.
    /// </summary>
    public abstract class IState<T>
    {
        public abstract void Enter(T data);

        public abstract void Update(T data);

        public abstract void Release(T data);
    }

    /// <summary>
    /// State machine over data T with states U. NextState only records the state to come; the
    /// switch happens in the next Update(data), which releases the current state, enters the next
    /// one and then updates it, all with that data. So NextState may be called before the data
    /// exists (a constructor, or GS_Init before its data is built), and GetState stays null until
    /// the first Update. A NextState called while switching (in Release or Enter) or in Update
    /// waits for the following Update; of several calls before one Update, the last one wins.
    /// </summary>
    public class FSMMachine<T, U> where U : IState<T>
    {
        protected U m_curState = null;

        protected U m_nextState = null;

        private static FSMMachine<T, U> s_instance = null;

        public FSMMachine()
        {
            s_instance = this;
        }

        /// <summary>
        /// The machine of this kind built last (for GameStateMachine, the one SingleInstance holds).
        /// </summary>
        public static FSMMachine<T, U> instance
        {
            get
            {
                return s_instance;
            }
        }

        public static FSMMachine<T, U> Instance
        {
            get
            {
                return s_instance;
            }
        }

        public U GetState()
        {
            return m_curState;
        }

        public U GetNextState()
        {
            return m_nextState;
        }

        public void NextState(U state)
        {
            m_nextState = state;
        }

        public void Update(T data)
        {
            if (m_nextState != null)
            {
                U next = m_nextState;
                m_nextState = null;

                if (m_curState != null)
                {
                    m_curState.Release(data);
                }
                m_curState = next;
                m_curState.Enter(data);
            }

            if (m_curState != null)
            {
                m_curState.Update(data);
            }
        }
    }
}
