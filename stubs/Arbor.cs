// Stand-in for the Arbor state-machine asset: states of behaviours on one object, transitions by
// StateLink and triggers. Only the members that the game's scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Arbor
{
    // stateID 0 links nowhere.
    [Serializable]
    public class StateLink
    {
        public int stateID;
    }

    // Disabled while its state is not the current one.
    public class StateBehaviour : MonoBehaviour
    {
        internal ArborFSM _fsm;
        internal bool _awoken;

        public virtual void OnStateAwake() { }
        public virtual void OnStateBegin() { }
        public virtual void OnStateEnd() { }
        public virtual void OnStateUpdate() { }
        public virtual void OnStateLateUpdate() { }
        public virtual void OnStateTrigger(string message) { }

        // Changes the state at once.
        public void Transition(StateLink link) => _fsm.Transition(link.stateID);
    }

    public class ArborFSM : MonoBehaviour
    {
        readonly List<StateBehaviour[]> _states = new List<StateBehaviour[]>();
        int _curStateID;

        StateBehaviour[] Current => _curStateID == 0 ? Array.Empty<StateBehaviour>() : _states[_curStateID - 1];

        // A state of behaviours of this object; ids count from 1, and the first is the start state.
        public void AddState(params StateBehaviour[] behaviours)
        {
            foreach (StateBehaviour b in behaviours)
            {
                b._fsm = this;
                b.enabled = false;
            }
            _states.Add(behaviours);
        }

        void Start()
        {
            if (_states.Count > 0)
                Transition(1);
        }

        void Update()
        {
            foreach (StateBehaviour b in Current)
                b.OnStateUpdate();
        }

        void LateUpdate()
        {
            foreach (StateBehaviour b in Current)
                b.OnStateLateUpdate();
        }

        // Every behaviour of the state that is current now gets the message.
        public void SendTrigger(string message)
        {
            foreach (StateBehaviour b in Current)
                b.OnStateTrigger(message);
        }

        internal void Transition(int stateID)
        {
            if (stateID == 0)
                return;
            foreach (StateBehaviour b in Current)
            {
                b.OnStateEnd();
                b.enabled = false;
            }
            _curStateID = stateID;
            StateBehaviour[] entering = Current;
            foreach (StateBehaviour b in entering)
                b.enabled = true;
            // A behaviour that moves on while the state begins leaves the rest of it unbegun.
            foreach (StateBehaviour b in entering)
            {
                if (_curStateID != stateID)
                    break;
                if (!b._awoken)
                {
                    b._awoken = true;
                    b.OnStateAwake();
                }
                b.OnStateBegin();
            }
        }
    }
}
