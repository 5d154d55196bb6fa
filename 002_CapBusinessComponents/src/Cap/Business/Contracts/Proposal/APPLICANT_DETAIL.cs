/*
 * Serializable row of an individual applicant; the string fields can be null and each has a
 * read-only flag computed from it.
 */
using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// An individual applicant (APPLICANT_DETAIL).
    /// </summary>
    [Serializable]
    public class APPLICANT_DETAIL
    {
        public string APPLICATION_NUMBER { get; set; }
        /// <summary>
        /// A plain decimal, so an unset code reads as 0, never null.
        /// </summary>
        public decimal IDENTIFICATION_CODE { get; set; }
        public string ID_CARD_NBR { get; set; }
        public string FIRST_NAME_THAI { get; set; }
        public string FIRST_NAME_ENG { get; set; }
        public string MIDDLE_NAME_ENG { get; set; }
        public string LAST_NAME_ENG { get; set; }
        /// <summary>
        /// Evaluated at each read with no setter, so a flag always agrees with its field.
        /// </summary>
        public bool IsID_CARD_NBRNull { get { return ID_CARD_NBR == null; } }
        public bool IsFIRST_NAME_THAINull { get { return FIRST_NAME_THAI == null; } }
        public bool IsFIRST_NAME_ENGNull { get { return FIRST_NAME_ENG == null; } }
        public bool IsMIDDLE_NAME_ENGNull { get { return MIDDLE_NAME_ENG == null; } }
        public bool IsLAST_NAME_ENGNull { get { return LAST_NAME_ENG == null; } }
    }
}
