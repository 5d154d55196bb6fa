namespace Cap.Infrastructure.Entities.Enum
{
    /// <summary>
    /// What the mini-proposal edit status of an application means: the control panel reads it as
    /// a decision, the application register as whether the application may be edited.
    /// </summary>
    public enum MiniProposalResult
    {
        Approved,
        Rejected,
        Re_Submit,
        Mini_Proposal_Cancelled,
        Last_application_was_Blacklisted,
        Request_Processed,
        Editable,
        NotEditable,
        NotEditableDisplayApprover,
        NotEditableMistakeType,
        EDIVInvalidRec,
        Error
    }
}
