/*
 * Defines two enums. Associativity has left-to-right and right-to-left members. Token lists
 * operators, parentheses, unary minus, variable, constant and sentinel kinds, numbered in declared
 * order from 0.
 */
namespace Cap.Business.Components.FinancialRatios
{
    #region ENUM to define Associativity For SortedandRemovenulltokens
    public enum Associativity
    {
        Left2Right,
        Right2Left
    }
    #endregion

    #region ENUM to define Token For Evaluate By Numerical method
    public enum Token
    {
        Exponentiation,
        Divide,
        Multiply,
        Remainder,
        Addition,
        Subtraction,
        LeftParanthesis,
        RightParanthesis,
        UnarySubtract,
        Variable,
        Constant,
        Sentinel
    }
    #endregion
}
