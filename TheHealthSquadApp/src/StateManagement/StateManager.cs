using System;
using System.Collections.Generic;

namespace TheHealthSquadApp.StateManagement
{
    /// <summary>
    /// The states a game object is in at once. The current state is the highest-valued one held,
    /// or the initial state once every state has been removed. The object's UpdateState then
    /// builds the class of that state's name.
    /// </summary>
    public class StateManager
    {
        private readonly int initialState;
        private readonly SortedSet<int> states = new SortedSet<int>();

        public StateManager(Enum initialState)
        {
            this.initialState = Convert.ToInt32(initialState);
            states.Add(this.initialState);
        }

        public void AddState(int state)
        {
            states.Add(state);
        }

        public void RemoveState(int state)
        {
            states.Remove(state);
        }

        public int GetCurrentState()
        {
            return states.Count > 0 ? states.Max : initialState;
        }
    }
}
