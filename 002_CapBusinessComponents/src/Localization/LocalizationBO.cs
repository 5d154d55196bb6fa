/*
 * Static helpers for localization XML files: they list the .xml files in a folder, list the form
 * names in one file, load one form's items into a DataTable for editing, and write edited items
 * back. Items are stored as root/form[@name]/item[@name] with one child element per field, and the
 * update methods depend on the DataTable columns following that same field order. Every method
 * passes exceptions to ExceptionHandler under the BusinessPolicy name; the readers then return
 * null and the writers skip saving.
 */
using System;
using System.IO;
using System.Web;
using System.Data;
using System.Xml;
using System.Collections;
using Cap.Exceptions;

namespace Cap.Business.Components.Localization
{
	public class LocalizationBO
	{
		public LocalizationBO()
		{
		}
		//Load the localize xmlfile names
		public static FileInfo[] LoadXmlFiles(string path)
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo(path);
				// Only files directly in the folder with an .xml extension are returned.
				return di.GetFiles("*.xml");
			}
			catch ( Exception ex )
			{
				ExceptionHandler.HandleException ( ex ,"BusinessPolicy");
			}
			return null;
		}

		//Read forms list in a selected xml language file
		public static ArrayList ReadFormsList(string xmlFileName)
		{
			XmlTextReader xReader = null;
			try
			{
				xReader = new XmlTextReader(xmlFileName);
				// A null resolver stops the reader from fetching external DTDs or entities.
				xReader.XmlResolver = null;
				string formName;
				ArrayList formsList = new ArrayList();

				while(xReader.Read())
				{
					if(xReader.Name.Equals("form"))
					{
						formName = xReader.GetAttribute("name");
						// Read also visits each closing form tag, which has no attributes, so the
						// null check keeps a name from being counted twice.
						if(formName!=null)
						{							
							formsList.Add(formName);
						}
					}
				}
				return formsList;
			}
			catch ( Exception ex )
			{
				ExceptionHandler.HandleException ( ex ,"BusinessPolicy");
			}
			finally
			{
				// A file that fails to parse is closed too, so later saves of it are not refused.
				if(xReader != null)
				{
					xReader.Close();
				}
			}
			return null;
		}

		//Read form details in a selected xml language file
		public static DataTable ReadFormDetails(string xmlFileName, string formName)
		{
			try
			{
				DataTable formsDetail = new DataTable();

				formsDetail.Columns.Add("item_name", typeof(String));
				formsDetail.Columns.Add("english_title", typeof(String));
				formsDetail.Columns.Add("localize_title", typeof(String));
				formsDetail.Columns.Add("english_tooltip", typeof(String));
				formsDetail.Columns.Add("localize_tooltip", typeof(String));
				formsDetail.Columns.Add("english_message", typeof(String));
				formsDetail.Columns.Add("localize_message", typeof(String));

				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.Load(xmlFileName);
				
				// Only items of the form with exactly that name attribute are loaded; an unknown
				// form yields an empty table.
				foreach(XmlNode part in xDoc.SelectNodes("root/form[@name='"+formName+"']/item"))
				{
					DataRow formRowItem= formsDetail.NewRow();
					formRowItem["item_name"] = part.Attributes["name"].InnerText;
					foreach(XmlNode itemField in part.ChildNodes)
					{
						// Each child element's name selects the column, so a child not named like
						// one of the six field columns makes the indexer throw and the call
						// returns null.
						formRowItem[itemField.Name]= itemField.InnerText;
					}
					formsDetail.Rows.Add(formRowItem);
				}

				return formsDetail;
			}
			catch ( Exception ex )
			{
				ExceptionHandler.HandleException ( ex ,"BusinessPolicy");
			}
			return null;
		}
		//Update a form item record
		public static void UpdateFormItemRecord(string xmlFileName, string formName, string oldItemName, DataRow formItemRecord)
		{
		    try
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.Load(xmlFileName);

				// Fields are written by position: column 0 becomes the item's new name and the nth
				// child receives column n. Children must therefore appear in the column order of
				// ReadFormDetails, and a child beyond the last column throws, so nothing is saved.
				foreach(XmlNode part in xDoc.SelectNodes("root/form[@name='"+formName+"']/item[@name='"+ oldItemName +"']"))
				{
					part.Attributes["name"].InnerText = formItemRecord[0].ToString();
					int i=1;
					foreach(XmlNode itemField in part.ChildNodes)
					{
						itemField.InnerText = formItemRecord[i].ToString();
						i++;
					}
				}
				xDoc.Save(xmlFileName);
			}
			catch ( Exception ex )
			{
				ExceptionHandler.HandleException ( ex ,"BusinessPolicy");
			}
		}

		//Update complete form details
		public static void UpdateFormDetails(string xmlFileName, string formName, DataTable formItemsData)
		{
		    try
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.Load(xmlFileName);

				int i=0;
				foreach(DataRow part in formItemsData.Rows)
				{
					// Items are matched by the row's item_name, so names are not changed here; the
					// children again take columns 1 onward by position.
					foreach(XmlNode formPart in xDoc.SelectNodes("root/form[@name='"+ formName +"']/item[@name='"+ part["item_name"] +"']"))
					{
						int j=1;
						foreach(XmlNode itemField in formPart.ChildNodes)
						{
							itemField.InnerText = formItemsData.Rows[i][j].ToString();
							j++;
						}
					}
					i++;
				}
				xDoc.Save(xmlFileName);
			}
			catch ( Exception ex )
			{
				ExceptionHandler.HandleException ( ex ,"BusinessPolicy");
			}
		}
		//Create and save a new empty localize xml file
		public static void SaveXmlFile(string path, string xmlFileName)
		{
			
		}
	}
}
