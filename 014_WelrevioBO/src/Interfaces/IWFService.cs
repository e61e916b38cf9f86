/*
 * Defines the WCF contract for workflow state machines: firing named events, fetching machines and
 * states, adding transitions, updating states, cleaning, and checking acceptance and consistency.
 * Every operation takes userGuid first. Overloads are told apart by the Name on each
 * OperationContract, because a WCF contract cannot expose two operations with the same name.
 */
using System;
using System.ServiceModel;
using Welrevio.BO.Objects;
using Welrevio.BO.WF;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract()]
    [ServiceWelrevio("WF", typeof(IWFService), 8050, false)]
    public interface IWFService
    {

        #region Fire Event

        /// <summary>
        /// Clients see these four operations as RegularFire, StartFire, ArchiveFire and
        /// ArchiveStartFire. Renaming one changes the contract that existing clients were built
        /// against.
        /// </summary>
        [OperationContract(Name = "RegularFire")]
        ResultInfo Fire(Guid userGuid, Guid wfGuid, string namedEvent);

        [OperationContract(Name = "StartFire")]
        ResultInfo Fire(Guid userGuid, ObjectInstance objectInstance, WFStateMachine wfStateMachine, string namedEvent);

        /// <summary>
        /// The archive variants identify the target by instance, property, time zone and a date
        /// range instead of a workflow guid, and ArchiveStartFire also takes a state machine.
        /// </summary>
        [OperationContract(Name = "ArchiveFire")]
        ResultInfo Fire(Guid userGuid, int objectInstanceID, int propertyID, int timezoneID, DateTime startDate, DateTime endDate, string namedEvent);

        [OperationContract(Name = "ArchiveStartFire")]
        ResultInfo Fire(Guid userGuid, int objectInstanceID, int propertyID, int timezoneID, DateTime startDate, DateTime endDate, WFStateMachine wfStateMachine, string namedEvent);

        #endregion

        #region Get StateMachines

        [OperationContract(Name = "GetStateMachineByGuid")]
        WFStateMachine GetStateMachine(Guid userGuid, Guid wfGuid);

        [OperationContract(Name = "GetStateMachineById")]
        WFStateMachine GetStateMachine(Guid userGuid, int stateMachineID);

        [OperationContract]
        WFStateMachine GetStateMachineFromState(Guid userGuid, int stateID);

        #endregion

        #region Add Transition

        /// <summary>
        /// There are four overloads: by state machine with transition and destination names, by
        /// state machine with a WFTransition, and by workflow guid with either a state name or a
        /// state ID.
        /// </summary>
        [OperationContract(Name = "AddTransitionToStateWithProperties")]
        ResultInfo AddTransitionToState(Guid userGuid, WFStateMachine wfStateMachine, string stateName, string transitionName, string destinationName);

        [OperationContract(Name = "AddTransitionToStateBasic")]
        ResultInfo AddTransitionToState(Guid userGuid, WFStateMachine wfStateMachine, string stateName, WFTransition transition);

        [OperationContract(Name = "AddTransitionToStateByGuidWithProperties")]
        ResultInfo AddTransitionToState(Guid userGuid, Guid wfGuid, string stateName, WFTransition transition);

        [OperationContract(Name = "AddTransitionToStateAlternate")]
        ResultInfo AddTransitionToState(Guid userGuid, Guid wfGuid, int stateID, WFTransition transition);

        #endregion

        #region Get/Update States

        [OperationContract(Name = "GetStateById")]
        WFState GetState(Guid userGuid, int stateID);

        [OperationContract(Name = "GetStateInWF")]
        WFState GetState(Guid userGuid, Guid wfGuid, string stateName);

        [OperationContract]
        ResultInfo UpdateState(Guid userGuid, Guid wfGuid, WFState wfstate);

        #endregion

        #region Get all State Machines

        [OperationContract]
        WFStateMachine[] GetAllStateMachines(Guid userGuid);

        #endregion

        #region Clean

        /// <summary>
        /// The true default for referencesOnly applies only to C# callers compiled against this
        /// interface, since WCF metadata does not carry it.
        /// </summary>
        [OperationContract]
        ResultInfo Clean(Guid userGuid, Guid wfGuid, bool referencesOnly = true);

        #endregion

        #region Check if a WF is picking up an object

        [OperationContract]
        bool IsAccepted(Guid userGuid, ObjectInstance myObject);

        #endregion

        #region Consistency check

        [OperationContract]
        bool VerifyConsistency(Guid userGuid, WFStateMachine wfStateMachine);

        #endregion
    }
}
