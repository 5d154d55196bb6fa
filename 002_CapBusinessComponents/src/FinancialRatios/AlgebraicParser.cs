/*
 * Evaluates financial ratio formulas for one application. createPostFix turns each formula string
 * into a postfix queue, evalExpression runs that queue on a value stack, and parseOperand resolves
 * operands that are not numeric literals into sums of applicant financial values.
 * CalculateFinancialRatios drives this for every formula row and writes each result into the ratio
 * table passed to the constructor, creating or updating one row per code. Problems are not thrown
 * to the caller. They are gathered in the shared Errors list, which CalculateFinancialRatios
 * returns, and a failed formula gets the result 0.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Collections;
using Cap.Infrastructure.Entities.TypedDataSets.Proposal;
using Cap.Infrastructure.Resource.Caching.Implementation;
using Cap.Infrastructure.Admin.Communications;

namespace Cap.Business.Components.FinancialRatios
{
	public class AlgebraicParser
	{		
		//TypedDataSets
		private PrecedenceTable tblPrecedence;
		/// <summary>
		/// Collects one ErrorMessageStructure per problem across all formulas; nothing here clears
		/// it, so a second call to CalculateFinancialRatios returns the earlier messages as well.
		/// </summary>
		private ArrayList Errors;
		private FINANCIAL_RATIOLOOKUPDataTable Formulae;
		private FINANCIALRATIO_CODELOOKUPDataTable Financial_Details;
		private Applicant_FinancialsDataTable ApplicantFinancials;
		private APPLICATION_FINANCIALRATIOSDataTable ApplicationFinancialRatio;
		private string Application_Number=string.Empty;

		//Constants
		private const double maxDoubleValue = 9999999999999.00;
		private const char chrTerminator= '~';
		
		
		public AlgebraicParser( string strApplicationNumber,
			FINANCIAL_RATIOLOOKUPDataTable pFRatiosFormulae, 
			FINANCIALRATIO_CODELOOKUPDataTable pFinancial_Details, 
			Applicant_FinancialsDataTable pApplicantFinancials,
			APPLICATION_FINANCIALRATIOSDataTable pApplicationFinancialRatio)
		{
			Application_Number = strApplicationNumber;
			tblPrecedence = new PrecedenceTable();
			Errors = new ArrayList();
			Formulae = pFRatiosFormulae;
			Financial_Details = pFinancial_Details;
			foreach( DataRow dRow in pApplicantFinancials.Select("VALUE IS NULL"))
			{
				((Applicant_FinancialsRow)dRow).VALUE = 0;
			}
			ApplicantFinancials = pApplicantFinancials;
			ApplicationFinancialRatio = pApplicationFinancialRatio;
		}

		/// <summary>
		/// Returns the Description of the first formula row whose CODE matches, or an empty string
		/// if none does; it is used only to name the formula in error messages.
		/// </summary>
		private string ReadDescriptionFromCode(string strCode)
		{
			if(Formulae.Select("CODE = '" + strCode + "'").Length == 0)
			{
				return String.Empty;
			}

			return Formulae.Select("CODE = '" + strCode + "'")[0]["Description"] as string;
		}

		/// <summary>
		/// Converts an infix formula into postfix order with an operator stack. Operand names are
		/// found first by splitting on the precedence table's operator characters, and the formula
		/// is then split again so that operators and parentheses become tokens. Operands go
		/// straight to the queue and operators wait on the stack. After logging an error it returns
		/// null for an unbalanced parenthesis or an operator the table does not know. Example, with
		/// * ranked above +: A+B*C queues A, B, C, *, +.
		/// </summary>
		private AlgebraicEvaluation createPostFix(string strFrCode, string expression)
		{
			AlgebraicEvaluation objPf = new AlgebraicEvaluation();
			StringBuilder sb = new StringBuilder(expression.Length);

		
			string str = String.Empty;
			Stack st = new Stack();
			char[] operatorChars = tblPrecedence.getKeys();
			//Splits expression into tokens without considering space
			string[] operandTokens = expression.Split(operatorChars);

			//Remove empty tokens and populate Dictionary of tokens
			for(int j=0;j<operandTokens.Length;j++)
			{
				// Keys are trimmed token texts, so A and " A " count once; blank pieces between
				// adjacent operators are skipped.
				if((!objPf.hashOperandsInExp.ContainsKey(operandTokens[j].Trim())) && operandTokens[j].Trim()!="")
				{
					objPf.hashOperandsInExp[operandTokens[j].Trim()] = operandTokens[j].Trim();
				}
			}

			Regex regExp = new Regex(@"([\+\-\*\/\(\)\^\\])");
			// Because the pattern has a capturing group, Regex.Split keeps each operator and
			// parenthesis as its own element between the operand pieces.
			string[] Tokens = regExp.Split(expression);
			string poppedOperator = string.Empty;
			for( int i = 0; i < Tokens.Length; i++)
			{
				str = Tokens[i].Trim();
				
				if( (str != string.Empty) && (str != "") )
				{

					if(objPf.hashOperandsInExp.ContainsKey(str))
					{
						

						sb.Append(str);
						//add the symbol to queue
						objPf.qAlgebraicExpExpr.Enqueue(str);
					}
					else if(str == "(")
					{

						//push to stack
						st.Push(str);
					}
					else if(str== ")")
					{

						while(((st.Count > 0) && (st.Peek() as string != "(")))
						{
							//pop the elemt
							poppedOperator = (string)st.Pop();
							sb.Append(poppedOperator);
							// and put it in the queue
							objPf.qAlgebraicExpExpr.Enqueue(poppedOperator);
						}
						// Reaching the bottom of the stack without a ( means this ) has no
						// partner, as in A+B).
						if(st.Count == 0)
						{
							Errors.Add(new ErrorMessageStructure(string.Empty, string.Format("Incorrect Formula for [{0}], Please Contact Administrator!", ReadDescriptionFromCode(strFrCode)), strFrCode));
							return null;
						}
						// The ( itself is discarded, so parentheses never reach the queue.
						st.Pop();	//remove ( from the stack
					}
					else
					{
						if( (st.Count > 0) && ((string)st.Peek() != "(") )
						{
							PrecedenceTable.PrecedenceNode stackNode = tblPrecedence.getNode(st.Peek());
							PrecedenceTable.PrecedenceNode ptNode = tblPrecedence.getNode(str);
							if((stackNode == null) || (ptNode == null))
							{
								Errors.Add(new ErrorMessageStructure(string.Empty, string.Format("Incorrect Formula for [{0}], Please Contact Administrator!", ReadDescriptionFromCode(strFrCode)), strFrCode));
								return null;
							}					
		
							// Every stacked operator of higher or equal precedence is popped before
							// pushing, down to a "(" or the bottom of the stack.
							while( (stackNode != null) && (((ptNode.Associativity == Associativity.Left2Right) && (ptNode.Precedence <= stackNode.Precedence)) ||
								((ptNode.Associativity == Associativity.Right2Left) && (ptNode.Precedence < stackNode.Precedence))) )
							{
								poppedOperator = (string)st.Pop();
								sb.Append(poppedOperator);
								objPf.qAlgebraicExpExpr.Enqueue(poppedOperator);
								// Reading the new top keeps the loop comparing against the next
								// stacked operator; an empty stack ends it.
								stackNode = (st.Count > 0) ? tblPrecedence.getNode(st.Peek()) : null;
							}
						}
						// For a Right2Left operator an equal-precedence operator stays stacked, so
						// if ^ is Right2Left, A^B^C queues A, B, C, ^, ^ and evaluates as A^(B^C).
						st.Push(str);
					}
				}
			}

			while(st.Count > 0)
			{
				// Any parenthesis still stacked at the end is an unclosed (, as in (A+B, so the
				// formula is rejected.
				if(((string)st.Peek() == ")") || ((string)st.Peek() == "("))
				{
					Errors.Add(new ErrorMessageStructure(string.Empty, string.Format("Incorrect Formula for [{0}], Please Contact Administrator!", ReadDescriptionFromCode(strFrCode)), strFrCode));
					return null;
				}
				poppedOperator = (string)st.Pop();
				sb.Append(poppedOperator);
				objPf.qAlgebraicExpExpr.Enqueue(poppedOperator);
			}

			return objPf;
		}

		/// <summary>
		/// Runs a postfix queue on a stack of doubles: operands are pushed, and each operator pops
		/// its right and then its left operand and pushes the result. The queue is consumed, so an
		/// AlgebraicEvaluation can be evaluated only once. Example: 10 4 2 / - pushes 10, 4 and 2;
		/// / gives 4/2 = 2, then - gives 10-2 = 8.
		/// </summary>
		private double evalExpression(AlgebraicEvaluation pfExpression, string strFrCode)
		{	
			double evalResult = 0;
			double operand2 = 0;
			double operand1 = 0;

			double operandValue;
			string str = String.Empty;
			Stack st = new Stack();
			// Count is taken once up front because each Dequeue shrinks the queue.
			double queueLength = pfExpression.qAlgebraicExpExpr.Count;		
			for(int i=0;i<queueLength;i++)
			{
				str = (pfExpression.qAlgebraicExpExpr.Dequeue()) as string;
				if( str != "" )
				{
					if(pfExpression.hashOperandsInExp.ContainsKey(str))
					{
						// A new NumberFormatInfo is culture-independent, so a literal such as 2.5
						// parses the same under any server culture.
						System.Globalization.NumberFormatInfo myNumberFormatInfo = new System.Globalization.NumberFormatInfo();
						if(Double.TryParse(str, System.Globalization.NumberStyles.Float, myNumberFormatInfo, out operandValue))
						{
							if(operandValue <= maxDoubleValue)
							{
								st.Push(operandValue);
							}
							else
							{
								// An over-large literal is reported and not pushed, and evaluation
								// goes on with the remaining tokens.
								Errors.Add(new ErrorMessageStructure(string.Empty, string.Format("Operand Value OverFlow for [{0}], Please Contact Administrator!", ReadDescriptionFromCode(strFrCode)), strFrCode));
							}
						}
						else
						{
							// Any token that is not a number is a field reference; parseOperand
							// may throw, and CalculateFinancialRatios catches it.
							operandValue = parseOperand(str);
							st.Push(operandValue);
						}
					}
					else
					{
						if(st.Count > 0)
						{
							// The first pop is the right-hand operand, so A B - computes A-B, not
							// B-A.
							operand2 = Convert.ToDouble(st.Pop());
						}
						else
						{
							Errors.Add(new ErrorMessageStructure(string.Empty, string.Format("Incorrect Formula for [{0}], Please Contact Administrator!", ReadDescriptionFromCode(strFrCode)), strFrCode));
							return 0;
						}
						if(st.Count > 0)
						{
							operand1 = Convert.ToDouble(st.Pop());
						}
						else
						{
							Errors.Add(new ErrorMessageStructure(string.Empty, string.Format("Incorrect Formula for [{0}], Please Contact Administrator!", ReadDescriptionFromCode(strFrCode)), strFrCode));
							return 0;
						}
						switch(str)
						{
							case "^":
								st.Push(Math.Pow(operand1, operand2));
								break;
							case "/":								
								// Division by zero ends the formula with 0 and adds no error
								// message.
								if(operand2 == 0)
								{
									return 0;
								}
								else
								{
									st.Push(operand1 / operand2);
								}
								break;
							case "*":
								st.Push(operand1 * operand2);
								break;
							case "-":
								st.Push(operand1 - operand2);
								break;
							case "+":
								st.Push(operand1 + operand2);
								break;
						}
						
					}
				}
			}
			// Anything other than one leftover value means operands and operators did not pair up.
			if(st.Count==1)
			{
				evalResult = Convert.ToDouble(st.Pop());
			}
			else
			{
				Errors.Add(new ErrorMessageStructure(string.Empty, string.Format("Incorrect Formula for [{0}], Please Contact Administrator!", ReadDescriptionFromCode(strFrCode)), strFrCode));
				return 0;
			}
			return evalResult;			
		}

		/// <summary>
		/// Resolves a field reference of the form role.identifier, for example C.ABCDE. The role is
		/// the first B, C or G in the part before the dot, and the identifier is the first run of
		/// five word characters after it. The identifier is mapped to a CODE through
		/// Financial_Details. The result is the sum of VALUE over all applicant rows with that CODE
		/// and role, or 0 if there are none. It throws when there is not exactly one dot, when no
		/// role or identifier matches, or when the identifier has no Financial_Details row.
		/// </summary>
		private double parseOperand(string operand)
		{
			double operandValue = 0;
			string applicantRoleInd = string.Empty;
			string applicantIndex = string.Empty;
			string query = string.Empty;
			string code = string.Empty;
			string identifier = string.Empty;

			string[] strOperand = operand.Split(new Char[]{'.'});
			if(strOperand.Length == 2)
			{
				Regex regExp= new Regex(@"(B|C|G)(\[\d+\]){0,1}");
				Match matchOperand = regExp.Match(strOperand[0]);
				applicantRoleInd = matchOperand.Groups[1].Value;
				applicantIndex = matchOperand.Groups[2].Value;

				regExp = new Regex(@"(\w|\d){5}");
				identifier = regExp.Match(strOperand[1]).Groups[0].Value;					
			
				if(applicantRoleInd == "" || identifier == "")
				{
					throw new Exception();
				}
				else
				{
					code = Financial_Details.Select("Identifier = '" + identifier + "'")[0]["Code"] as string;
					query = "CODE = '" + code + "' AND APPLICANT_ROLE_IND = '" + applicantRoleInd + "'";

					if(ApplicantFinancials.Select(query).Length != 0)
					{
						// Sum adds every matching row, so several rows with the same role and code
						// are combined into one operand.
						operandValue = Convert.ToDouble(ApplicantFinancials.Compute("Sum(Value)", query));
					}
					else
					{
						operandValue = 0;
					}
				}
			}
			else
			{
				throw new Exception();
			}
			return operandValue;
		}

		/// <summary>
		/// Evaluates the formulas in table order and updates the ratio table in place; the returned
		/// list holds every message gathered and is empty when all went well.
		/// </summary>
		public ArrayList CalculateFinancialRatios()
		{
			string strWhereClause = String.Empty;
			double dRatio = 0;
			
			// Every formula row is processed; only active ones are evaluated and written to the
			// results.
			foreach(FINANCIAL_RATIOLOOKUPRow drRow in Formulae)
			{
				try
				{
					// Only rows whose Active_Ind is not F are evaluated; the write-back below
					// further requires T.
					if(drRow["Code"] != null && drRow["Formula"] != null && Convert.ToString(drRow["Active_Ind"]) != "F")
					{
						AlgebraicEvaluation objAE;
						objAE = createPostFix(Convert.ToString(drRow["Code"]), Convert.ToString(drRow["Formula"]));
						// A null postfix result means createPostFix has already logged the error,
						// so the ratio simply becomes 0.
						if(objAE != null)
						{
						    dRatio = evalExpression(objAE, Convert.ToString(drRow["Code"]));
						}
						else
						{
							dRatio = 0;
						}

						if(dRatio > maxDoubleValue)
						{
							Errors.Add(new ErrorMessageStructure(string.Empty, string.Format("Calculated Value OverFlow for [{0}], Please Contact Administrator!", ReadDescriptionFromCode(Convert.ToString(drRow["Code"]))), Convert.ToString(drRow["Code"])));
							dRatio = 0;
						}
					}
				}
				catch(Exception)
				{
					// An exception from parseOperand or a lookup ends only this formula: it is
					// stored as 0 and the loop moves on to the next row.
					Errors.Add(new ErrorMessageStructure(string.Empty, string.Format("Incorrect Calculation for formula of [{0}]", ReadDescriptionFromCode(Convert.ToString(drRow["Code"]))), Convert.ToString(drRow["Code"])));
					dRatio = 0;
				}

				// Writing happens even after an error, so a failed active formula stores 0.
				APPLICATION_FINANCIALRATIOSDataTable pAppFinancialRatio = ApplicationFinancialRatio;
				if(pAppFinancialRatio != null)
				{
					strWhereClause = "CODE = '" + Convert.ToString(drRow["Code"]) + "'";
					// An existing result row is updated only if both it and the formula are
					// active; otherwise a new row is added for active formulas.
					if(pAppFinancialRatio.Select(strWhereClause).Length == 1)
					{
						if((pAppFinancialRatio.Select(strWhereClause)[0]["Active_ind"] as string) == "T" && Convert.ToString(drRow["Active_ind"]) == "T")
						{
							pAppFinancialRatio.Select(strWhereClause)[0]["Eval_Result"] = dRatio;
							pAppFinancialRatio.Select(strWhereClause)[0]["APPLICATION_NUMBER"] = Application_Number;
						}
					}
					else
					{
						if(Convert.ToString(drRow["Active_ind"]) == "T")
						{
							APPLICATION_FINANCIALRATIOSRow objNew = pAppFinancialRatio.NewAPPLICATION_FINANCIALRATIOSRow();
							objNew.APPLICATION_NUMBER = Application_Number;
							objNew.CODE = Convert.ToString(drRow["Code"]);
							objNew.Active_ind = Convert.ToString(drRow["Active_ind"]);
							objNew.Visible_ind = Convert.ToString(drRow["Visible_ind"]);
							objNew.Eval_Result= dRatio;
							// The description is copied from the first formula row with the same
							// code.
							objNew.DESCRIPTION = Formulae.Select("CODE = '" + Convert.ToString(drRow["Code"]) + "'")[0]["DESCRIPTION"] as string;
							pAppFinancialRatio.AddAPPLICATION_FINANCIALRATIOSRow(objNew);
						}
					}
				}
			}
			// A closing generic message is added only when something went wrong, so callers can
			// test the list for emptiness.
			if(Errors.Count > 0)
			{
				Errors.Add(new ErrorMessageStructure(string.Empty, "Please Contact Administrator!", string.Empty));
			}
			return Errors;
		}


	}
}
