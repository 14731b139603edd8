using System;
using System.Net;
using System.IO;
using System.Text;

namespace SOLBELOR.CommonLibrary
{
	/// <summary>
	/// Descripción breve de ProxyConnection.
	/// </summary>
	public class ProxyConnection
	{
		/// <summary>
		/// Metodo para realizar conexion Http a traves de Proxy
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="passwd"></param>
		/// <param name="domain"></param>
		/// <param name="puerto"></param>
		/// <param name="proxyDir"></param>
		/// <param name="url"></param>
	    public void Connection(string userId,string passwd,string domain,string puerto,string proxyDir,string url)
		{
			string responseText="";

			try
			{
				//Configurando objeto WebProxy
				WebProxy proxy=new WebProxy(proxyDir+":"+puerto,true);
				
				//Configurando parametros de conexion
				proxy.Credentials=new System.Net.NetworkCredential(userId,passwd,domain);

				//Configurando disponibilidad del recurso (direccion URL)
				WebRequest req=System.Net.WebRequest.Create(url);
				// The proxy address is proxyDir and puerto joined by a colon, so "host" and "8080"
				// give "host:8080". The true flag lets local addresses bypass the proxy.
				req.Proxy=proxy;
				
				//Invocando al WebService
				HttpWebResponse HttpWResp=(HttpWebResponse)req.GetResponse();
				Stream respStream= HttpWResp.GetResponseStream();
				Encoding ec= System.Text.Encoding.GetEncoding("utf-8");
				StreamReader readerResp = new StreamReader(respStream,ec);

				//Revisando pagina
				Char[] read=new Char[256];
				// Reads 256-char chunks until Read returns 0 at end of stream. The body is always
				// decoded as UTF-8, whatever charset the response declares.
				int count=readerResp.Read(read,0,256);
				while(count>0)
				{
					String str=new String(read,0,count);
					responseText+=str;
					count=readerResp.Read(read,0,256);
				}
			//Cerrando objetos
				HttpWResp.Close();
				respStream.Close();
				readerResp.Close();
			}
			catch(Exception exeption)
			{
				// Callers get only a plain Exception carrying the original message, not the
				// original exception type.
				throw new Exception(exeption.Message);
			}
		}

		/// <summary>
		/// Metodo para probar una conexion a través de proxy
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="passwd"></param>
		/// <param name="domain"></param>
		/// <param name="puerto"></param>
		/// <param name="proxyDir"></param>
		/// <param name="url"></param>
		public string ProxyConection(string userId,string passwd,string domain,string puerto,string proxyDir,string url)
		{
			// Unlike Connection, this sends an empty NetworkCredential to the proxy and returns
			// the whole body. Errors come back with a Spanish prefix.
			try
			{
				WebRequest  webRequest = System.Net.WebRequest.Create(url);
				WebProxy proxy = new WebProxy(proxyDir+":"+puerto);
				NetworkCredential nc = new NetworkCredential();
				proxy.Credentials = nc;
				webRequest.Proxy = proxy;
				WebResponse response = webRequest.GetResponse();
				Stream dataStream = response.GetResponseStream();
				StreamReader sr = new StreamReader(dataStream);
				string result = sr.ReadToEnd();	
				return(result);							
			}
			catch(Exception e)
			{
				throw new Exception("Problemas al probar conexion con proxy, Error:"+e.Message);
			}				
		}
	}
}
