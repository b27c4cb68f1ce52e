/*
 * Manages the SQL Server tables used for online orders. It creates three in_onlineorder tables and
 * five entity custom fields when they are missing, stores and looks up orders, products and
 * portions, and empties the product and portion tables. It also appends lines to a local log file
 * and posts two GraphQL mutations to the server in Application.Current.Properties["mesaj_sunucu"].
 * Each database method reads Application.Current.Properties["connection_string"] and opens its own
 * connection, so no state is kept between calls. The inserts and lookups rely on the tables that
 * dbuygunmu creates, and errors from opening or running commands are caught inside each database
 * method.
 */
using System;
using System.Data.SqlClient;
using System.Net;
using System.Windows;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.IO;
using System.Collections.Generic;

namespace Plugins {
	class db_controls {

		#region tablo var mı
		/// <summary>
		/// Probes the table by running select top 1 against it and reports true when the command
		/// runs. Any exception, including a failed connection, yields false, so dbuygunmu then
		/// tries to create the table. The name goes into the SQL text as is, so it has to be a
		/// valid table reference.
		/// </summary>
		private bool IsTableExisting(string table) {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			string sqlquery = "select top 1 * from " + table;
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						SqlDataReader reader = cmd.ExecuteReader();
						reader.Close();
						return true;
					}
				} catch {
					conn.Close();
					return false;
				} finally {
					conn.Close();
				}
			}
		}
		#endregion
		#region varlik id getir
		/// <summary>
		/// Returns the Id of the entitytypes row whose Name matches; when several match, the loop
		/// keeps the last one read. No match, a null name (sent as NULL, which equals nothing), an
		/// Id outside the short range (Convert.ToInt16 throws) or any database error all give 0.
		/// </summary>
		private short findEntityType(string entityname) {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			string sqlquery = "select Id from entitytypes where Name=@name";
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						cmd.Parameters.AddWithValue("name", (object)entityname ?? DBNull.Value);
						short entity_id=0;
						SqlDataReader reader = cmd.ExecuteReader();
						while (reader.Read()) {
							entity_id = Convert.ToInt16(reader["Id"]);
						}
						reader.Close();
						return entity_id;
					}
				} catch {
					conn.Close();
					return 0;
				} finally {
					conn.Close();
				}
			}
		}
		#endregion
		#region varlığa ekleme fieldları
		/// <summary>
		/// Adds FirstName, LastName, Address, Email and Phone with FieldType, Hidden and MaskType
		/// 0. Each insert is skipped when EntityCustomFields already holds a row with that Name,
		/// whatever its EntityTypeId. The statements run one by one without a transaction, so an
		/// exception stops the rest and keeps rows already inserted.
		/// </summary>
		private void entityFieldCreator(int entityid) {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					string sqlquery = "insert into EntityCustomFields (EntityTypeId,Name,FieldType,Hidden,MaskType) select "+entityid.ToString()+",'FirstName',0,0,0 WHERE NOT EXISTS (Select Name from EntityCustomFields WHERE Name='FirstName')";
					SqlCommand cmd = new SqlCommand(sqlquery, conn);
					cmd.ExecuteNonQuery();
					sqlquery = "insert into EntityCustomFields (EntityTypeId,Name,FieldType,Hidden,MaskType) select " + entityid.ToString() + ",'LastName',0,0,0 WHERE NOT EXISTS (Select Name from EntityCustomFields WHERE Name='LastName')";
					cmd = new SqlCommand(sqlquery, conn);
					cmd.ExecuteNonQuery();
					sqlquery = "insert into EntityCustomFields (EntityTypeId,Name,FieldType,Hidden,MaskType) select " + entityid.ToString() + ",'Address',0,0,0 WHERE NOT EXISTS (Select Name from EntityCustomFields WHERE Name='Address')";
					cmd = new SqlCommand(sqlquery, conn);
					cmd.ExecuteNonQuery();
					sqlquery = "insert into EntityCustomFields (EntityTypeId,Name,FieldType,Hidden,MaskType) select " + entityid.ToString() + ",'Email',0,0,0 WHERE NOT EXISTS (Select Name from EntityCustomFields WHERE Name='Email')";
					cmd = new SqlCommand(sqlquery, conn);
					cmd.ExecuteNonQuery();
					sqlquery = "insert into EntityCustomFields (EntityTypeId,Name,FieldType,Hidden,MaskType) select " + entityid.ToString() + ",'Phone',0,0,0 WHERE NOT EXISTS (Select Name from EntityCustomFields WHERE Name='Phone')";
					cmd = new SqlCommand(sqlquery, conn);
					cmd.ExecuteNonQuery();
				} catch {
					conn.Close();
				} finally {
					conn.Close();
				}
			}
		}
		#endregion
		#region product_table
		/// <summary>
		/// Creates the product table with an identity id and nullable online_id, samba_id, name and
		/// decimal(18,2) price. It does no existence check of its own; if the table exists, the
		/// CREATE fails and only the message reaches the console.
		/// </summary>
		private void product_table_generate() {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			string sqlquery = "CREATE TABLE[dbo].[in_onlineorder_products]([id] [int] IDENTITY(1,1) NOT NULL, [online_id] [int] NULL,[samba_id] [int] NULL,[name] [nvarchar](100) NULL,[price] [decimal](18, 2) NULL) ON[PRIMARY]";
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						cmd.ExecuteNonQuery();
					}
					conn.Close();
				} catch (Exception exception) {
					conn.Close();
					Console.WriteLine(exception.Message);
				}
			}
		}
		#endregion
		#region portion_table
		/// <summary>
		/// Same as product_table_generate, with an extra online_item_id column between samba_id and
		/// name.
		/// </summary>
		private void portion_table_generate() {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			string sqlquery = "CREATE TABLE[dbo].[in_onlineorder_portions]([id] [int] IDENTITY(1,1) NOT NULL, [online_id] [int] NULL,[samba_id] [int] NULL,[online_item_id] [int] NULL,[name] [nvarchar](100) NULL,[price] [decimal](18, 2) NULL) ON[PRIMARY]";
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						cmd.ExecuteNonQuery();
					}
					conn.Close();
				} catch (Exception exception) {
					conn.Close();
					Console.WriteLine(exception.Message);
				}
			}
		}
		#endregion
		#region order_control
		/// <summary>
		/// Returns the stored order_id of the first matching row, since the return sits inside the
		/// read loop. An empty string stands for no match, a null argument, a NULL stored value
		/// (GetString throws) or a database error alike. For example, with "A17" stored,
		/// orderkontrol("A17") returns "A17".
		/// </summary>
		public string orderkontrol(string order_id) {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			string sqlquery = "select order_id from in_onlineorder_orders where order_id=@order_id";
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					int gelenrow = 0;
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						cmd.Parameters.AddWithValue("order_id", (object)order_id ?? DBNull.Value);
						SqlDataReader reader = cmd.ExecuteReader();
						while (reader.Read()) {
							gelenrow++;
							return reader.GetString(0);
						}
						if (gelenrow == 0) return "";
						reader.Close();
					}
					conn.Close();
				} catch (Exception exception) {
					conn.Close();
					Console.WriteLine(exception.Message);
					return "";
				}
			}
			return "";
		}
		#endregion
		#region urun ismi online eşleşmesi
		/// <summary>
		/// Returns the name of the first product row whose online_id equals onlineid, or "" for no
		/// match, a NULL name or a failed query. As onlineid is an int, the concatenated SQL holds
		/// only digits and an optional minus sign, e.g. online_id=42.
		/// </summary>
		public string sambaurunbul(int onlineid) {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			string sqlquery = "select name from in_onlineorder_products where online_id="+onlineid.ToString();
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					int gelenrow = 0;
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						SqlDataReader reader = cmd.ExecuteReader();
						while (reader.Read()) {
							gelenrow++;
							return reader.GetString(0);
						}
						if (gelenrow == 0) return "";
						reader.Close();
					}
					conn.Close();
				} catch (Exception exception) {
					conn.Close();
					Console.WriteLine(exception.Message);
					return "";
				}
			}
			return "";
		}
		#endregion
		#region online urunu samba id eşle
		/// <summary>
		/// Returns the MenuItems Id for an exact name match as a decimal string, e.g. Id 15 gives
		/// "15", taking the first row when names repeat. GetInt32 needs the column to read as int;
		/// otherwise it throws and "" comes back, as for no match.
		/// </summary>
		public string sambaurunisimbul(string online) {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			string sqlquery = "select Id from MenuItems where name= @name";

			SqlParameter param = new SqlParameter();
			param.ParameterName = "@name";
			param.Value = online;
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					int gelenrow = 0;
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						cmd.Parameters.Add(param);
						SqlDataReader reader = cmd.ExecuteReader();
						while (reader.Read()) {
							gelenrow++;
							return reader.GetInt32(0).ToString();
						}
						if (gelenrow == 0) return "";
						reader.Close();
					}
					conn.Close();
				} catch (Exception exception) {
					conn.Close();
					Console.WriteLine(exception.Message);
					return "";
				}
			}
			return "";
		}
		#endregion
		#region order_table
		/// <summary>
		/// Every column except the identity id and instructions (text) is nvarchar, so prices and
		/// times stay strings exactly as orderekle receives them. Unlike the product and portion
		/// versions, a failure here prints nothing.
		/// </summary>
		private void order_table_generate() {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			string sqlquery = "CREATE TABLE[dbo].[in_onlineorder_orders]([id] [int] IDENTITY(1,1) NOT NULL,[order_id] [nvarchar](50) NULL,[total_price] [nvarchar](50) NULL,[client_first_name] [nvarchar](50) NULL,[client_last_name] [nvarchar](50) NULL,";
			sqlquery += " [client_phone] [nvarchar](50) NULL,[instructions] [text] NULL,[type] [nvarchar](20) NULL,[payment] [nvarchar](30) NULL,[accepted_at] [nvarchar](40) NULL,";
			sqlquery += " [fullfill_at] [nvarchar](50) NULL) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]";
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						cmd.ExecuteNonQuery();
					}
					conn.Close();
				} catch {
					conn.Close();
				}
			}
		}
		#endregion
		#region orderekle
		/// <summary>
		/// Does no duplicate check; callers use orderkontrol to see whether an order_id is already
		/// stored. Returns false when the order could not be stored. A null field is stored as NULL.
		/// </summary>
		public bool orderekle(string order_id, string total_price, string client_first_name, string client_last_name, string client_phone, string instructions, string type, string payment, string accepted_at, string fullfill_at) {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			string sqlquery = "insert into in_onlineorder_orders (order_id,total_price,client_first_name,client_last_name,client_phone,instructions,type,payment,accepted_at,fullfill_at) values (@order_id,@total_price,@client_first_name,@client_last_name,@client_phone,@instructions,@type,@payment,@accepted_at,@fullfill_at)";
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						cmd.Parameters.AddWithValue("order_id", (object)order_id ?? DBNull.Value);
						cmd.Parameters.AddWithValue("total_price", (object)total_price ?? DBNull.Value);
						cmd.Parameters.AddWithValue("client_first_name", (object)client_first_name ?? DBNull.Value);
						cmd.Parameters.AddWithValue("client_last_name", (object)client_last_name ?? DBNull.Value);
						cmd.Parameters.AddWithValue("client_phone", (object)client_phone ?? DBNull.Value);
						cmd.Parameters.AddWithValue("instructions", (object)instructions ?? DBNull.Value);
						cmd.Parameters.AddWithValue("type", (object)type ?? DBNull.Value);
						cmd.Parameters.AddWithValue("payment", (object)payment ?? DBNull.Value);
						cmd.Parameters.AddWithValue("accepted_at", (object)accepted_at ?? DBNull.Value);
						cmd.Parameters.AddWithValue("fullfill_at", (object)fullfill_at ?? DBNull.Value);
						cmd.ExecuteNonQuery();
					}
					conn.Close();
					return true;
				} catch {
					conn.Close();
					return false;
				}
			}
		}
		#endregion
		#region db_yoksa oluştur
		/// <summary>
		/// Tables come first, each created only where its probe fails; then the entity type named
		/// by the varlik setting is looked up and its fields added. When that lookup returns 0,
		/// entityFieldCreator still runs and the fields get EntityTypeId 0.
		/// </summary>
		public void dbuygunmu() {
			if (!IsTableExisting("in_onlineorder_products")) product_table_generate();
			if (!IsTableExisting("in_onlineorder_portions")) portion_table_generate();
			if (!IsTableExisting("in_onlineorder_orders")) order_table_generate();
			short entityId = findEntityType(Plugins.Properties.Settings.Default.varlik);
			entityFieldCreator(entityId);
		}
		#endregion
		#region log
		/// <summary>
		/// log.txt is resolved against the current working directory and created when absent. The
		/// time is day-first with a 24-hour clock, and "/" in the format becomes the current
		/// culture's date separator. I/O errors propagate to the caller.
		/// </summary>
		public void logging(string log) {
			StreamWriter sw = new StreamWriter("log.txt", true);
			sw.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + log);
			sw.Close();
		}
		#endregion
		#region menu_refresh
		/// <summary>
		/// POSTs the JSON body {"query":"mutation {postResetProductCacheMessage{id}}"} to
		/// mesaj_sunucu plus /api/graphql with a bearer token. The response is ignored; a network
		/// failure or error status raises WebException in the caller.
		/// </summary>
		public void postrefresh(string token) {
			WebClient webClient = new WebClient();
			Dictionary<string, string> dic = new Dictionary<string, string>() {
			{ "query", "mutation {postResetProductCacheMessage{id}}" }
			};
			webClient.Headers.Add("Authorization", "Bearer " + token);
			webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
			webClient.UploadString(Application.Current.Properties["mesaj_sunucu"].ToString() + "/api/graphql", JsonConvert.SerializeObject(dic));
			webClient.Dispose();
		}
		#endregion
		#region close_ticket
		/// <summary>
		/// Works like postrefresh with a UTF-8 body; terminal_id is placed between double quotes in
		/// the GraphQL text, so T1 gives mutation m {closeTerminalTicket(terminalId:"T1")}.
		/// </summary>
		public void closeTerminalTicket(string token, string terminal_id) {
			WebClient webClient = new WebClient();
			webClient.Encoding = System.Text.Encoding.UTF8;
			Dictionary<string, string> dic = new Dictionary<string, string>() {
						{ "query", "mutation m {closeTerminalTicket(terminalId:\"" + terminal_id + "\")}" }
					};
			webClient.Headers.Add("Authorization", "Bearer " + token);
			webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
			webClient.UploadString(Application.Current.Properties["mesaj_sunucu"].ToString() + "/api/graphql", JsonConvert.SerializeObject(dic));
			webClient.Dispose();
		}
		#endregion
		#region urunekle
		/// <summary>
		/// price arrives as a string and SQL Server converts it to decimal(18,2); a value that does
		/// not convert fails the insert, and the error is swallowed. A null name or price is stored
		/// as NULL.
		/// </summary>
		public void urunekle(int online_id,int samba_id, string name,string price) {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			string sqlquery = "insert into in_onlineorder_products (online_id,samba_id,name,price) values (@online_id,@samba_id,@name,@price)";
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						cmd.Parameters.AddWithValue("online_id", online_id);
						cmd.Parameters.AddWithValue("samba_id", samba_id);
						cmd.Parameters.AddWithValue("name", (object)name ?? DBNull.Value);
						cmd.Parameters.AddWithValue("price", (object)price ?? DBNull.Value);
						cmd.ExecuteNonQuery();
					}
					conn.Close();
				} catch {
					conn.Close();
				}
			}

		}
		#endregion
		#region porsiyonekle
		/// <summary>
		/// Adds one portion row like urunekle, with online_item_id as an extra int column; SQL
		/// Server converts price to decimal(18,2), and a failed insert is silently dropped.
		/// </summary>
		public void porsiyonekle(int online_id, int samba_id, int online_item_id, string name, string price) {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			string sqlquery = "insert into in_onlineorder_portions (online_id,samba_id,online_item_id,name,price) values (@online_id,@samba_id,@online_item_id,@name,@price)";
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						cmd.Parameters.AddWithValue("online_id", online_id);
						cmd.Parameters.AddWithValue("samba_id", samba_id);
						cmd.Parameters.AddWithValue("online_item_id", online_item_id);
						cmd.Parameters.AddWithValue("name", (object)name ?? DBNull.Value);
						cmd.Parameters.AddWithValue("price", (object)price ?? DBNull.Value);
						cmd.ExecuteNonQuery();
					}
					conn.Close();
				} catch {
					conn.Close();
				}
			}
		}
		#endregion
		#region dbbosalt
		/// <summary>
		/// Empties products, then portions, each on its own connection without a transaction, so a
		/// failure in the first delete does not stop the second and one table can stay filled.
		/// DELETE keeps the identity seed, so new ids continue from the old ones.
		/// </summary>
		public void dbbosalt() {
			string connectionString = Application.Current.Properties["connection_string"].ToString();
			string sqlquery = "delete from in_onlineorder_products";
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						cmd.ExecuteNonQuery();
					}
					conn.Close();
				} catch {
					conn.Close();
				}
			}
			sqlquery = "delete from in_onlineorder_portions";
			using (SqlConnection conn = new SqlConnection(connectionString)) {
				try {
					conn.Open();
					using (SqlCommand cmd = new SqlCommand(sqlquery, conn)) {
						cmd.ExecuteNonQuery();
					}
					conn.Close();
				} catch {
					conn.Close();
				}
			}
		}
		#endregion

	}
}
