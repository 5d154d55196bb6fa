/*
 * Checks identity card number and name pairs against an external verification service, using a
 * local table of earlier answers as a cache. InitRequest first loads the stored rows for the
 * requested pairs into the shared NCIICEntity. Only pairs without a stored row are sent:
 * PrepareXMLRequest builds the XML request, which goes with the licence file text through
 * NCIICBO.SendNCIICEnquiry. ProcessXMLResponse turns the answer into response rows, saves them
 * through NCIICLOCALBO and reloads the entity. Service settings come from appSettings, and
 * problems are reported through the caller's ErrorList.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using Cap.Business.Components.Applicant_NCIIC;
using Cap.Infrastructure.Entities.NCIIC;
using Cap.Exceptions;
using Cap.Infrastructure.Entities.TypedDataSets.NCIIC;
namespace Cap.Business.Components.NCIIC
{	
	/// <summary>
	/// Carries one pair to check; IDCard and Name must be set before BuildWhereClouse or
	/// NCIICLOCALBO.Delete use them, since both call methods on these values.
	/// </summary>
	public struct  NCIICParams
	{
		string strIDCardNo;
		string strName; 
		string strAppType;
		string idCardType;

		public string IDCard
		{
			get
			{
				return strIDCardNo;
			}
			set
			{
				strIDCardNo = value;
			}
		}
		public string Name
		{
			get
			{
				return strName;
			}
			set
			{
				strName = value;
			}
		}
		public string ApplicantType
		{
			get
			{
				return strAppType;
			}
			set
			{
				strAppType = value;
			}
		}
        public string IDCardType {
            get {
                return idCardType;
            }
            set {
                idCardType = value;
            } 
        } 
	}
	public class NciicInterface
	{		
		/// <summary>
		/// Shared by all calls on this instance: InitRequest clears and refills it, and its
		/// contents are what every path returns.
		/// </summary>
		NCIICEntity NCIICEntity = new NCIICEntity();
		NCIICLOCALBO objNCIICLocalBO = new NCIICLOCALBO();
        Applicant_NCIICBO objApplicantNCIICEntityBO = new Applicant_NCIICBO();
        /// <summary>
        /// Sent as the FSD attribute on each request row; a failure reading the setting yields an
        /// empty string.
        /// </summary>
        public string BusinessOccurredLocation
        {
            get
            {
                try
                {
                    return System.Configuration.ConfigurationSettings.AppSettings["BusinessOccurredLocation"];
                }
                catch
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Sent as the YWLX attribute on each request row; a failure reading the setting yields an
        /// empty string.
        /// </summary>
        public string BusinessTypeCode
        {
            get
            {
                try
                {
                    return System.Configuration.ConfigurationSettings.AppSettings["BusinessTypeCode"];
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

		/// <summary>
		/// Maps the configured virtual path to a physical one; on failure the empty string makes
		/// File.Exists false, and the request goes out with an empty licence.
		/// </summary>
		public string LicenceFilePath		
		{
            get
            {
                try
                {
                    return System.Web.Hosting.HostingEnvironment.MapPath(System.Configuration.ConfigurationSettings.AppSettings["LicenceFilePath"]); 
                }
                catch
                {
                    return string.Empty; 
                }        
            }
						
		}
		/// <summary>
		/// Written into the INFO/SBM element of each request.
		/// </summary>
		public string SBM
		{
            get
            {
                try
                {
                    return System.Configuration.ConfigurationSettings.AppSettings["SBM"];
                }
                catch
                {
                    return string.Empty;
                }
            }
		}
		/// <summary>
		/// Returns the stored answers for the pairs, fetching missing ones from the service first.
		/// The cache counts as complete when the number of stored rows equals the number of pairs.
		/// If the enquiry fails, the error goes to objErrorList and the entity is returned with
		/// only stored rows; a failure reading the licence file is rethrown.
		/// </summary>
		public NCIICEntity InitRequest( NCIICParams[] p_NCIICParams, ErrorList objErrorList )
		{
            //initialisations
			string strXMLString = string.Empty;
			string strLicense   = string.Empty;
			bool isNCIICCall    = true;
			NCIICBO objNCIICBO  = new NCIICBO(); 
			string strXmlResponse = string.Empty;
			
			//Clear Data Set contained in NCIICEntity
			NCIICEntity.DataSource.Clear();
			//Read and populate form  local db table NCIIC_Response
			objNCIICLocalBO.Read( BuildWhereClouse( p_NCIICParams ), NCIICEntity  );			
            //compare    
            if (NCIICEntity.NCIICResponse.Rows.Count == p_NCIICParams.Length)
            {
                //there is no need to fetch from NCIIC
                isNCIICCall = false;
            }
            else
            {
                // pParams grows by one for each pair with no stored row of equal ID_CARD_NO and
                // NAME; the comparison is exact.
                NCIICParams[] pParams = new NCIICParams[0];
                int nCnt = 0;
                for (int i = 0; i < p_NCIICParams.Length; i++)
                {
                    string idNo = p_NCIICParams[i].IDCard;
                    string nName = p_NCIICParams[i].Name;

                    bool bFound = false;
                    for (int j = 0; j < NCIICEntity.NCIICResponse.Count; j++)
                    {
                        if (NCIICEntity.NCIICResponse[j]["ID_CARD_NO"].Equals(idNo) && NCIICEntity.NCIICResponse[j]["NAME"].Equals(nName))
                        {
                            bFound = true;
                            break;
                        }
                        else
                        {
                            bFound = false;
                        }
                    }
                    if (bFound == false)
                    {
                        Array.Resize(ref pParams, nCnt + 1);
                        pParams[nCnt] = p_NCIICParams[i];
                        nCnt = nCnt + 1;
                    }
                }
                
                // With nothing stored, all pairs are sent; otherwise only the missing ones are
                // sent, provided the first has an ID card number. Example: three pairs with one
                // stored row send the other two.
                if( NCIICEntity.NCIICResponse.Count == 0 )
				{
					strXMLString = PrepareXMLRequest(p_NCIICParams);
				}
				else if ( pParams.Length!=0 && pParams[0].IDCard != string.Empty )
				{
					strXMLString = PrepareXMLRequest(pParams);
				}
                else 
                {
                    isNCIICCall = false;//there are no records to fetch
                }
				try
				{
					// Without a licence file strLicense stays empty and the enquiry is still sent.
					if(File.Exists(LicenceFilePath))
					{
						StreamReader sr = new StreamReader(LicenceFilePath);
						strLicense = sr.ReadToEnd();
						sr.Close();
					}
				}
				catch(Exception ex)
				{
					objErrorList.AddError( new ErrorNode(true,ex.Message.ToString()) );
					throw ex; 
				}
                try
                {
                    if (isNCIICCall)
                    {
                        try
                        {
                            strXmlResponse = objNCIICBO.SendNCIICEnquiry(strLicense, strXMLString);
                        }
                        catch (Exception ex)
                        {
                            objErrorList.AddError(new ErrorNode(true, ex.Message.ToString()));
                            ExceptionHandler.HandleException(ex, "UIPolicy");
                            // The rethrow lands in the outer catch, which returns the entity
                            // holding only stored rows, so objErrorList is the only sign of the
                            // failure.
                            throw ex;
                        }
                    }
                }
                catch (Exception )
                {
                    //If error occurs return the current NCIIC Response Entity
                    return NCIICEntity;
                }
			}
			// When no call was made, isNCIICCall is false and ProcessXMLResponse returns the
			// entity unchanged.
			return ProcessXMLResponse(strXmlResponse, objErrorList, isNCIICCall, p_NCIICParams);
		}

		/// <summary>
		/// Builds a ROWS document. It holds an INFO element carrying SBM, then a header ROW whose
		/// GMSFHM and XM hold fixed text, then one ROW per pair with FSD and YWLX attributes, the
		/// ID card number in GMSFHM and the name in XM. Two pairs give three ROW elements.
		/// </summary>
		public string PrepareXMLRequest(NCIICParams[] p_NCIICParams )
		{
		    StringWriter stWriteRequest  = new StringWriter();
		    XmlTextWriter xwRequest = new XmlTextWriter(stWriteRequest);

			xwRequest.WriteStartDocument();
			xwRequest.WriteStartElement("ROWS");

			xwRequest.WriteStartElement("INFO");
			xwRequest.WriteStartElement("SBM");
			xwRequest.WriteString(SBM);
			xwRequest.WriteEndElement();
			xwRequest.WriteEndElement();

			xwRequest.WriteStartElement("ROW");
			xwRequest.WriteStartElement("GMSFHM");
			xwRequest.WriteString("公民身份号码");
			xwRequest.WriteEndElement();
			xwRequest.WriteStartElement("XM");
			xwRequest.WriteString("姓名");
			xwRequest.WriteEndElement();
			xwRequest.WriteEndElement();
			for(int i=0;i<p_NCIICParams.Length;i++)
			{
				xwRequest.WriteStartElement("ROW");
				xwRequest.WriteAttributeString("FSD", BusinessOccurredLocation);
				xwRequest.WriteAttributeString("YWLX", BusinessTypeCode);
				xwRequest.WriteStartElement("GMSFHM");
				xwRequest.WriteString( p_NCIICParams[i].IDCard);
				xwRequest.WriteEndElement();

				xwRequest.WriteStartElement("XM");
				xwRequest.WriteString(p_NCIICParams[i].Name);
				xwRequest.WriteEndElement();
				xwRequest.WriteEndElement();
			}
			xwRequest.WriteEndElement();
			xwRequest.WriteEndDocument();
			// A StringWriter reports UTF-16, so the declaration says utf-16; the returned string
			// has it rewritten to utf-8.
			string xmlString = stWriteRequest.ToString().Replace("utf-16","utf-8");
			xwRequest.Flush();
			xwRequest.Close();
			return xmlString;
		}

		/// <summary>
		/// Turns each response ROW into a row; unless the service reported an error, stores the new
		/// rows and rereads the cache, so the returned rows come from the store.
		/// </summary>
		public NCIICEntity ProcessXMLResponse(string responseString, ErrorList objErrorList, bool isNCIICCall, NCIICParams[] p_NCIICParams )
		{			
			//if required call is NCIIC from NCIIC else return data from local db.			
			if(isNCIICCall)
			{
			    // An empty response adds no rows, but the save and reload below still run unless a
			    // service error was recorded.
			    if (!(responseString == null || responseString == string.Empty))
				{
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
					doc.LoadXml(responseString);
					// GetElementsByTagName finds ROW elements at any depth; each becomes one
					// response row, appended after the stored rows already in the table.
					XmlNodeList rowNodeList = doc.GetElementsByTagName("ROW");
					foreach(System.Xml.XmlNode rowNode in rowNodeList)
					{
                        NCIIC_RESPONSERow respRow = NCIICEntity.NCIICResponse.NewNCIIC_RESPONSERow();
						foreach(System.Xml.XmlNode childNode in rowNode.ChildNodes)
						{
							//Process Input Nodes
							if(childNode.LocalName.ToLower().Equals("input" ))
							{
								// The input element's first child is taken as the ID card number
								// and its second as the name; an empty value is stored as null.
								XmlNodeList inputNodes = childNode.ChildNodes;
								if( inputNodes[0].InnerText.ToString()!=string.Empty )
								{
									respRow.ID_CARD_NO = (inputNodes[0].InnerText.ToString()).Trim(); 
								}
								else
								{
									respRow.SetID_CARD_NONull();
								}
								if( inputNodes[1].InnerText.ToString().Trim()!=string.Empty )
								{
									respRow.NAME = inputNodes[1].InnerText.ToString().Trim();
								}
								else
								{
									respRow.SetNAMENull();
								}
							}
							//Process Output Nodes
							if(childNode.LocalName.ToLower().Equals("output"))
							{
								// With three output children, the first two are result fields and
								// the third is a Base64 photo. Both fields equal to the first
								// literal give 00001 with the decoded image, or 00002 when there
								// is no photo. The first literal followed by the second gives
								// 00003, and the second literal in the first field gives 00004.
								// Any other pair leaves the code unset.
								if(childNode.ChildNodes.Count==3)
								{
									XmlNodeList outputNodes = childNode.ChildNodes;
									string sRetCd  = outputNodes[0].InnerText.ToString().Trim();
									string sISRetCd = outputNodes[1].InnerText.ToString().Trim();
									string strPhoto = outputNodes[2].InnerText.ToString();
									
									if(sRetCd.Equals("一致") && sISRetCd.Equals("一致"))
									{
										if(strPhoto!=string.Empty)
										{
											respRow.NCIIC_RESPONSE_CDE = "00001";
											//Populate image logic comes here
											respRow.IMAGE = System.Convert.FromBase64String( strPhoto );
										}
										else
										{
											respRow.NCIIC_RESPONSE_CDE = "00002";
											respRow.SetIMAGENull();
										}
									}
									else if(sRetCd.Equals("一致") && sISRetCd.Equals("不一致"))
									{
										respRow.NCIIC_RESPONSE_CDE = "00003";
										respRow.SetIMAGENull();
									}	
									else if(sRetCd.Equals("不一致"))
									{
										respRow.NCIIC_RESPONSE_CDE = "00004";
										respRow.SetIMAGENull();
									}							
								}
								else if(childNode.ChildNodes.Count<3)
								{
									// A shorter output counts as a failure: if the row is laid out
									// input then output, the ID and name are copied, the code is
									// 00004, and the output's first two child texts go into the
									// error.
									XmlNodeList rowChildNodes = rowNode.ChildNodes;
									if(rowChildNodes[0].LocalName.ToLower().Equals("input" ) && rowChildNodes[1].LocalName.ToLower().Equals("output"))
									{
										respRow.ID_CARD_NO = rowChildNodes[0].ChildNodes[0].InnerText.Trim();
										respRow.NAME = rowChildNodes[0].ChildNodes[1].InnerText.Trim();
										respRow.NCIIC_RESPONSE_CDE= "00004";
										respRow.SetIMAGENull();
										objErrorList.AddError(new ErrorNode(true,rowChildNodes[1].ChildNodes[0].InnerText.ToString(),rowChildNodes[1].ChildNodes[1].InnerText.ToString(),respRow.ID_CARD_NO.ToString(), respRow.NAME.ToString()));
									}
								}
							}
							if(childNode.LocalName.ToLower().Equals("errorcode"))
							{
								// An errorcode child marks the row as 00005; the error is built
								// from the first child texts of the row's second and first
								// elements.
								XmlNodeList errorNodes = rowNode.ChildNodes;
								objErrorList.AddError( new ErrorNode(true,errorNodes[1].ChildNodes[0].InnerText.ToString(), errorNodes[0].ChildNodes[0].InnerText.ToString()));
								respRow.NCIIC_RESPONSE_CDE = "00005";
								respRow.SetIMAGENull();
							}
						}
						// Each row is stamped with the local time of processing.
						respRow.INQUIRY_DATETIME = System.DateTime.Now;
                         
						NCIICEntity.NCIICResponse.Rows.Add(respRow);
					}					
				}
				// Rows are stored only when objErrorList reports no service error; otherwise the
				// new rows stay unsaved in the entity next to the stored ones.
				if(!objErrorList.hasServiceError())
				{
					NCIICLOCALBO objNCIICLocalBO = new NCIICLOCALBO();
					objNCIICLocalBO.Insert(NCIICEntity);

					//Clear Data Set contained in NCIICEntity	
					NCIICEntity.DataSource.Clear();
					//Read and populate form  local db table NCIIC_Response
					objNCIICLocalBO.Read( BuildWhereClouse( p_NCIICParams ), NCIICEntity  );
				}
			}
			return NCIICEntity;
		}
		/// <summary>
		/// Builds a SELECT over NCIIC_Response that ORs one name-and-id condition per pair, with
		/// values trimmed and single quotes doubled. For example, two pairs give (name = 'X' AND
		/// id_card_no = '1') OR (...). An empty array leaves nothing after where.
		/// </summary>
		public string BuildWhereClouse( NCIICParams[] p_NCIICParams )
		{
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("select *  from NCIIC_Response where ");
			for(int i=0;i<p_NCIICParams.Length;i++)
			{
				strSQL.Append("( name = '"+ p_NCIICParams[i].Name.ToString().Trim().Replace("'", "''") +"' AND  id_card_no = '"+ p_NCIICParams[i].IDCard.ToString().Trim().Replace("'", "''") +"' )");
				if(i<p_NCIICParams.Length-1)
				{
					strSQL.Append(" OR ");
				}
				
			}
			return (strSQL.ToString());
		}
		/// <summary>
		/// Calls Applicant_NCIICBO.Delete with an empty argument and then removes the stored
		/// answers for each pair; exceptions go to ExceptionHandler with an empty policy name.
		/// </summary>
		public void ClearInquiryData ( NCIICParams[] p_NCIICParams )
		{
			try
			{
				objApplicantNCIICEntityBO.Delete("");
				objNCIICLocalBO.Delete(p_NCIICParams);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException (ex,String.Empty);
			}
		}
	}
}
