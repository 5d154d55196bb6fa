/*
 * Defines supporting types for evaluating algebraic expressions: a table of operator precedence
 * and associativity keyed by operator string, a read-only error record that ties an error code and
 * message to a formula code, and a state holder for one evaluation. The precedence table and the
 * evaluation state share no data directly. Callers combine them, and they fill the evaluation's
 * queue and operand table through the live references its properties return.
 */
using System.Collections;

namespace Cap.Business.Components.FinancialRatios
{
    /// <summary>
    /// PrecedenceTable is used to compute algebraic expressions 
    /// </summary>
    public class PrecedenceTable
    {
        /// <summary>
        /// Immutable description of one operator. All four fields are set only by the constructor
        /// and exposed read-only.
        /// </summary>
        public class PrecedenceNode
        {
            int precedence;
            string chrToken              = string.Empty;
            Token token                  = Token.Sentinel;
            Associativity associativity;
            public PrecedenceNode(int p_Precedence, string p_ChrToken, Token p_Token, Associativity p_associativity)
            {
                precedence                    = p_Precedence;
                chrToken                      = p_ChrToken;
                token                         = p_Token;
                associativity                 = p_associativity;
            }
            public int Precedence
            {
                get
                {
                    return precedence;
                }
            }
            public string CharToken
            {
                get
                {
                    return chrToken;
                }
            }
            public Token Token
            {
                get
                {
                    return token;
                }
            }

            public Associativity Associativity
            {
                get
                {
                    return associativity;
                }
            }
        }
        /// <summary>
        /// Must equal the number of entries the constructor adds and the length of the array in
        /// getKeys. A mismatched initializer count in getKeys fails to compile, but the constructor
        /// count is not checked.
        /// </summary>
        private const int intTotalKeys              = 8;
        /// <summary>
        /// Initial capacity is 8 + 2 = 10, which leaves headroom above the eight entries.
        /// </summary>
        readonly private Hashtable hashPrecedenceTable = new Hashtable(intTotalKeys + 2);
        
        /// <summary>
        /// Parentheses get the lowest values (-1 and 0). "+" and "-" share 6, while "*", "/" and
        /// "%" share 8. "^" is the only Right2Left entry, at 9. Hashtable.Add throws on a duplicate
        /// key, so each operator can appear once.
        /// </summary>
        public PrecedenceTable()
        {
            hashPrecedenceTable.Add(")",new PrecedenceNode(-1,")",Token.RightParanthesis,Associativity.Left2Right));
            hashPrecedenceTable.Add("(",new PrecedenceNode(0,"(",Token.LeftParanthesis,Associativity.Left2Right));
            hashPrecedenceTable.Add("-",new PrecedenceNode(6,"-",Token.Subtraction,Associativity.Left2Right));
            hashPrecedenceTable.Add("+",new PrecedenceNode(6,"+",Token.Addition,Associativity.Left2Right));
            hashPrecedenceTable.Add("%",new PrecedenceNode(8,"%",Token.Remainder,Associativity.Left2Right));
            hashPrecedenceTable.Add("/",new PrecedenceNode(8,"/",Token.Divide,Associativity.Left2Right));
            hashPrecedenceTable.Add("*",new PrecedenceNode(8,"*",Token.Multiply,Associativity.Left2Right));
            hashPrecedenceTable.Add("^",new PrecedenceNode(9,"^",Token.Exponentiation,Associativity.Right2Left));
        }
        /// <summary>
        /// Returns the live table, not a copy, so callers' changes affect every later getNode
        /// lookup.
        /// </summary>
        public Hashtable Table
        {
            get
            {
                return hashPrecedenceTable;
            }
        }
        /// <summary>
        /// Builds a new array on every call. The table keys are strings, so a char taken from this
        /// array must be converted to a string before it is passed to getNode, or the lookup will
        /// not match.
        /// </summary>
        public char[] getKeys()
        {
            return new char[intTotalKeys] {')','(','-','+','%','/','*','^'};
        }
        /// <summary>
        /// Returns null for an unknown key. A null key makes the Hashtable indexer throw.
        /// </summary>
        public PrecedenceNode getNode(object key)
        {
            return hashPrecedenceTable[key] as PrecedenceNode;
        }
    }
    public class ErrorMessageStructure
    {
        private string               strErrorCode   = string.Empty;
        private string               strErrorMsg    = string.Empty;
        private string                strFRCode      = string.Empty;
        public ErrorMessageStructure(string pErrorCode, string pErrorMsg, string pFRCode)
        {
            strErrorCode = pErrorCode;
            strErrorMsg = pErrorMsg;
            strFRCode = pFRCode;
        }
        public string ErrorCode
        {
            get
            {
                return strErrorCode;
            }
        }
        public string ErrorMessage
        {
            get
            {
                return strErrorMsg;
            }
        }
        public string FinancialRatioFormulaCode
        {
            get
            {
                return strFRCode;
            }
        }
    }
    /// <summary>
    /// Starts with an empty queue, an empty operand table and isValid set to true. Only isValid can
    /// be reassigned.
    /// </summary>
    public class AlgebraicEvaluation
    {
        private Queue       _qAlgebraicExpExpr;
        private bool        _isValid                = true;
        private Hashtable   _hashOperandsInExp      = null;

        public AlgebraicEvaluation()
        {
            _qAlgebraicExpExpr  = new Queue();
            _hashOperandsInExp  = new Hashtable();
            _isValid            = true;
        }
        public Queue qAlgebraicExpExpr
        {
            get
            {
                return _qAlgebraicExpExpr;
            }
        }
        public Hashtable hashOperandsInExp
        {
            get
            {
                return _hashOperandsInExp;
            }
        }
        public bool isValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
            }
        }
    }
}
