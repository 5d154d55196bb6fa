/*
 * Wraps one call to the NCIIC web service and the NCIIC persistence calls. SendNCIICEnquiry builds
 * a service proxy from app settings and returns the service's reply string as it is. The settings
 * give the endpoint URL, an optional HTTP proxy and optional proxy credentials. Read, Insert and
 * Update hand an entity's DataSource to the NCIICPO that the constructor stores in the inherited
 * PO field. Dispose releases that PO; the finalizer path releases nothing.
 */
using System;
using Cap.Infrastructure.Entities.NCIIC;
using Cap.Persistence.Components;
using Cap.Persistence.Components.NCIIC;
using Cap.Exceptions;
using System.Configuration;
using Cap.Business.Components.Common;
using Cap.Business.Components.NCIICWS;
using System.Net;
namespace Cap.Business.Components.NCIIC
{
	/// <summary>
	/// Business methods related to NCIIC.
	/// </summary>
	public class NCIICBO : BusinessObject, IDisposable
	{
		#region Constructor

		public NCIICBO()
		{
			// Each method below casts this inherited field to NCIICPO before use, so it must stay
			// an NCIICPO until Dispose clears it.
			this.PO = new NCIICPO();
		}
		#endregion
		public string SendNCIICEnquiry(string licence,string xmlInput)
		{
			try
			{
				// Call Service
				NciicServices cs = new NciicServices();
				// The endpoint is read from the NCIICServiceURL app setting on every call, so a
				// changed setting takes effect on the next enquiry.
				cs.Url = ConfigurationSettings.AppSettings["NCIICServiceURL"];
				
				#region Proxy Settings

				// The proxy and credential flags are on only when the setting is exactly "T". Any
				// other value, or a missing key, leaves cs.Proxy untouched.
				if(ConfigurationSettings.AppSettings["EnableProxy"] == "T") 
				{
					
					string proxyURI;
					int proxyPort;
				
					try
					{
                        proxyURI = ConfigurationSettings.AppSettings["ProxyURI"];
						// TryParse does not throw; if ProxyPort is missing or not a number,
						// proxyPort is left at 0 and that 0 goes to WebProxy.
						int.TryParse(ConfigurationSettings.AppSettings["ProxyPort"], out proxyPort);
					}
					catch(Exception) 
					{
						throw new Exception("Invalid Proxy Settings");
					}

					// WebProxy(host, port) forms the proxy address from the ProxyURI value and the
					// parsed port.
					WebProxy px = new WebProxy(proxyURI, proxyPort); 
	
					if(ConfigurationSettings.AppSettings["EnableCredentials"] == "T") 
					{
                        string userName, password, domain;

						try
						{
							userName = ConfigurationSettings.AppSettings["UserName"];
							password = ConfigurationSettings.AppSettings["Password"];
							domain = ConfigurationSettings.AppSettings["Domain"];
						}
						catch(Exception) 
						{
							throw new Exception("Invalid Credentials");
						}

						// These credentials are set on the WebProxy, so they authenticate to the
						// proxy, not to the NCIIC service.
						px.Credentials = new NetworkCredential(userName, password, domain);
					}

					cs.Proxy = px;
				}

				#endregion

				// Sends the licence and the XML request through nciicCheck and returns the reply
				// string unchanged.
				return cs.nciicCheck(licence,xmlInput);
			}

			catch(Exception e)
			{
				throw e;
			}
		}


		public NCIICEntity Read(string AppNo)
		{
			NCIICEntity objNCIICEntity = new NCIICEntity();
			try
			{
				((NCIICPO)PO).Read(AppNo,objNCIICEntity.DataSource,null);
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e, "");
				
			}
			return objNCIICEntity;
		}

		public void Insert(NCIICEntity objNCIICEntity)
		{
			try
			{
				((NCIICPO)PO).Insert(objNCIICEntity.DataSource,null,null);
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e, "");
				
			}
		}

		public void Delete()
		{

		}


		public void Update(NCIICEntity objNCIICEntity)
		{
			try
			{
				((NCIICPO)PO).Update(objNCIICEntity.DataSource,null,null);
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e, "");
				
			}
		}



		#region IDisposable Implementation

		/// <summary>
		/// Destructor for object
		/// </summary>
		~NCIICBO() 
		{
			Dispose(false);
		}

		/// <summary>
		/// Dispose off the object
		/// </summary>
		public void Dispose() 
		{
			// Take yourself off the Finalization queue 
			// to prevent finalization code for this object
			// from executing a second time.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public virtual void Dispose(bool disposing) 
		{
			if (disposing) 
			{
				if (PO!=null)
				{
					((NCIICPO)PO).Dispose();
					PO = null;
				}

			}
		}

		#endregion
	}

}
