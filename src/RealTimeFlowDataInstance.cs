/*
 * Receives real-time vector data over TCP and feeds it into a map layer and into a result dataset.
 * Connect opens a DotNetty channel whose pipeline decodes length-prefixed frames and passes them
 * to a handler that holds this instance. ParseVectorAndVideo turns each JSON message into a
 * GeoData and queues it in m_tempGeometries. On each tick, the refresh timer writes that queue
 * into the in-memory recordset and moves the records to m_geometries. There, the save thread
 * drains them into the result dataset. All of this shared state, including the timer, thread and
 * channel fields, is touched under objectLock, which Stop also takes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DotNetty.Transport.Bootstrapping;
using DotNetty.Transport.Channels;
using DotNetty.Codecs;
using DotNetty.Transport.Channels.Sockets;
using DotNetty.Buffers;
using SuperMap.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using SuperMap.Desktop.CommonToolkit;

namespace SuperMap.Desktop
{
	/// <summary>
	/// 实时数据采集实例类
	/// </summary>
	public class RealTimeFlowDataInstance
	{
		/// <summary>
		/// Caps how many records one save pass removes from m_geometries: with 25,000 pending, a
		/// pass takes 10,000 and later passes take the rest.
		/// </summary>
		int memoryCount = 10000;
		private RealTimeFlowDataParameter m_realTimeFlowDataParameter;
		private Timer m_timerRefreshMap;
		private Thread m_threadSaveData;
		private IChannel m_channel;
		private ConnectState m_connectState;

		/// <summary>
		/// Holds records already written to the memory recordset that are waiting for the save
		/// thread; m_tempGeometries holds records parsed since the last timer tick.
		/// </summary>
		List<GeoData> m_geometries = new List<GeoData>();
		List<GeoData> m_tempGeometries = new List<GeoData>();
		List<FlowDataField> m_validKeyFields = new List<FlowDataField>();
		/// <summary>
		/// Handed out through the OrderTrack property; nothing in this class adds to it.
		/// </summary>
		Dictionary<string, OrderTrack> m_orderTrack = new Dictionary<string, OrderTrack>();

		/// <summary>
		/// A parsed message: its geometry plus attribute values keyed by dataset field name, passed
		/// together to Recordset.AddNew.
		/// </summary>
		internal class GeoData
		{
			internal Geometry Geometry;
			internal Dictionary<string, object> fieldValues = new Dictionary<string, object>();
		}

		private class VideoData
		{
			private byte[] data;
			private int width;
			private int height;
			private int type;
		}

		#region 属性
		public ConnectState ConnectState
		{
			get
			{
				return m_connectState;
			}
		}

		object objectLock = new object();


		#endregion

		public RealTimeFlowDataInstance(RealTimeFlowDataParameter realTimeFlowDataParameter)
		{
			m_realTimeFlowDataParameter = realTimeFlowDataParameter;
			// Read once here; each entry maps an incoming JSON property key to the dataset field
			// that receives its value.
			m_validKeyFields = m_realTimeFlowDataParameter.GetValidKey();
		}

		#region 数据处理
		/// <summary>
		/// Returns at once when stopped and starts the refresh timer on the first message. It
		/// decodes the geometry as GeoJSON or WKT from the geometry-type code; any other code
		/// leaves Geometry null. It copies each other property of the geometry object whose key
		/// matches a valid key field.
		/// </summary>
		public void ParseVectorAndVideo(JObject jsonObject)
		{
			lock (objectLock)
			{
				if (m_realTimeFlowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.STOP)
				{
					return;
				}
				if (m_timerRefreshMap == null)
				{
					StartRefresh();
				}
				try
				{
					GeoData geoData = new GeoData();
					var fieldValues = geoData.fieldValues;
					// Stamps the local time of receipt under the field named by ReceiveDateTime,
					// not any time carried in the message.
					fieldValues.Add(m_realTimeFlowDataParameter.ReceiveDateTime, DateTime.Now);
					JObject geometry = (JObject)(jsonObject[JsonKey.KEY_GEOMETRYS]);
					if (Convert.ToInt32(jsonObject.GetValue(JsonKey.KEY_GEOMETRY_TYPE)) == FlowDataCommand.KEY_GEOJSON)
					{
						geoData.Geometry = Toolkit.GeoJsonToGeometry(geometry[JsonKey.KEY_GEOMETRY].ToString());
					}
					else if (Convert.ToInt32(jsonObject.GetValue(JsonKey.KEY_GEOMETRY_TYPE)) == FlowDataCommand.KEY_WKT)
					{
						geoData.Geometry = Toolkit.WKTToGeometry(geometry[JsonKey.KEY_GEOMETRY].ToString());
					}

					var values = geometry.Children();
					foreach (var item in values)
					{
						JProperty itemProperty = item as JProperty;
						// A nested object or array value makes itemValue null. In that case, as
						// with two keys mapping to one field name (Add throws on a duplicate), the
						// whole message is reported and dropped.
						JValue itemValue = itemProperty.Value as JValue;
						string itemKey = itemProperty.Name;
						if (!itemKey.Equals(JsonKey.KEY_GEOMETRY))
						{
							foreach (var fieldItem in m_validKeyFields)
							{
								if (fieldItem.Key.Equals(itemKey))
								{
									fieldValues.Add(fieldItem.FieldName, itemValue.Value);
									break;
								}
							}
						}
					}

					// Queued only after every step above succeeds, so a failed message leaves no
					// partial record.
					m_tempGeometries.Add(geoData);
				}
				catch (Exception e)
				{
					Application.ActiveApplication.Output.Output(e.Message, InfoType.Exception);
				}
			}
		}


		/// <summary>
		/// The timer fires at once, then every RefreshTimeInterval milliseconds. Each tick clears
		/// the memory recordset and refills it with only the records received since the previous
		/// tick. A record rejected with its attributes is retried as bare geometry.
		/// </summary>
		private void StartRefresh()
		{
			try
			{
				m_timerRefreshMap = new Timer((item) =>
				{
					lock (objectLock)
					{
						Recordset recordset = m_realTimeFlowDataParameter.RecordsetMemory;
						if (recordset != null)
						{
							if (recordset.RecordCount > 0)
							{
								recordset.DeleteAll();
								recordset.Update();
							}

							if (m_tempGeometries.Count > 0)
							{
								recordset.Batch.MaxRecordCount = GlobalParameters.MaxBatchEditRecordCount;
								recordset.Batch.Begin();
								foreach (var geoData in m_tempGeometries)
								{
									try
									{
										recordset.AddNew(geoData.Geometry, geoData.fieldValues);
									}
									catch (Exception e)
									{
										try
										{
											recordset.AddNew(geoData.Geometry);
										}
										catch
										{

										}
									}
								}
								recordset.Batch.Update();
								// The memory recordset's records now move to the save queue, and
								// the parse queue starts empty for the next tick.
								m_geometries.AddRange(m_tempGeometries);
								m_tempGeometries.Clear();
							}
						}
						// Raised on every tick, even when the memory recordset is null or nothing
						// new arrived.
						m_realTimeFlowDataParameter.OnFlowDataChanged(new RealTimeFlowDataChangedArgs(m_realTimeFlowDataParameter, recordset));
						// Posted, not waited for: the lock is held here, and Stop takes it on the UI
						// thread.
						((System.Windows.Forms.Form)Application.ActiveApplication.MainForm).BeginInvoke(new Action(() =>
						{
							m_realTimeFlowDataParameter.Refresh();
						}));
					}
				}, null, 0, Convert.ToInt32(m_realTimeFlowDataParameter.RefreshTimeInterval));
			}
			catch (Exception e)
			{
				Application.ActiveApplication.Output.Output(e.Message, InfoType.Exception);
			}
		}

		/// <summary>
		/// Takes records from the end of m_geometries, newest first, removing each one until the
		/// list holds memoryCount. Example: with 12 pending and a cap of 10, the 10 newest move and
		/// the 2 oldest stay.
		/// </summary>
		private void FillSaveTempGeoData(List<GeoData> list)
		{
			try
			{
				lock (objectLock)
				{
					if (m_geometries.Count > 0)
					{
						for (int i = m_geometries.Count - 1; i >= 0; i--)
						{
							GeoData geo = m_geometries[i];
							m_geometries.RemoveAt(i);
							list.Add(geo);
							if (list.Count >= memoryCount)
							{
								break;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Application.ActiveApplication.Output.Output(e.Message, InfoType.Exception);
			}
		}

		/// <summary>
		/// The queue is drained before the write is attempted, so if opening or writing the
		/// recordset fails, the drained records are lost rather than requeued. A record that fits
		/// neither with its attributes nor alone is skipped.
		/// </summary>
		public void SaveDataToDataset()
		{
			List<GeoData> temp = new List<GeoData>();
			FillSaveTempGeoData(temp);
			Recordset recordset = null;
			try
			{
				recordset = m_realTimeFlowDataParameter.ResultDataset.GetRecordset(false, CursorType.Static);
				recordset.Batch.MaxRecordCount = GlobalParameters.MaxBatchEditRecordCount;
				recordset.Batch.Begin();
				foreach (var item in temp)
				{
					try
					{
						recordset.AddNew(item.Geometry, item.fieldValues);
					}
					catch
					{
						try
						{
							recordset.AddNew(item.Geometry);
						}
						catch
						{

						}
					}
				}
				recordset.Batch.Update();
			}
			catch (Exception e)
			{
				Application.ActiveApplication.Output.Output(e.Message, InfoType.Exception);
			}
			finally
			{
				RecordsetWrap.ReleaseRecordset(ref recordset);
			}
		}

		public void SaveVideo()
		{

		}
		#endregion

		#region public方法
		/// <summary>
		/// async void, so callers cannot await it; a failure sets ConnectState to Failed and is
		/// reported to the output window. The save thread is started even if the channel is null.
		/// </summary>
		public async void Connect()
		{
			MultithreadEventLoopGroup group = new MultithreadEventLoopGroup();
			try
			{
				Bootstrap bootstrap = new Bootstrap();
				bootstrap
					.Group(group)
					.Channel<TcpSocketChannel>()
					.Option(ChannelOption.TcpNodelay, true)
					.Handler(new ActionChannelInitializer<ISocketChannel>(channel =>
					{
						Init(channel);
					}));
				// Address must be "host:port"; without a colon, address[1] throws, which lands in
				// the catch and sets Failed.
				string[] address = m_realTimeFlowDataParameter.Address.Split(':');
				m_channel = await bootstrap.ConnectAsync(address[0], Convert.ToInt32(address[1]));
				m_connectState = m_channel == null ? ConnectState.Failed : ConnectState.Succeed;
				if (m_channel != null)
				{
					// The event loop threads end with the channel, which Stop closes.
					m_channel.CloseCompletion.ContinueWith(task => group.ShutdownGracefullyAsync());
					await m_channel.WriteAndFlushAsync(RealTimeFlowData.GetConnectNettyLoginCommand());
				}
				if (m_realTimeFlowDataParameter.IsSaveData)
				{
					m_threadSaveData = ThreadWrap.CreateThread(SaveRealTimeData);
					m_threadSaveData.Start();
				}
			}
			catch (Exception e)
			{
				m_connectState = ConnectState.Failed;
				group.ShutdownGracefullyAsync();
				Application.ActiveApplication.Output.Output(e.Message, InfoType.Exception);
			}
		}

		public Dictionary<string, OrderTrack> OrderTrack
		{
			get
			{
				return m_orderTrack;
			}
		}

		public RealTimeFlowDataParameter getRealTimeFlowDataParameter()
		{
			return m_realTimeFlowDataParameter;
		}

		/// <summary>
		/// Taking objectLock lets a running timer tick or parse finish first. Setting STOP makes
		/// later messages return early and ends the save loop's condition.
		/// </summary>
		public void Stop()
		{
			try
			{
				lock (objectLock)
				{
					m_realTimeFlowDataParameter.RealTimeFlowDataState = RealTimeFlowDataState.STOP;
					if (m_timerRefreshMap != null)
					{
						m_timerRefreshMap.Dispose();
						m_timerRefreshMap = null;
					}
					if (m_threadSaveData != null)
					{
						m_threadSaveData.Abort();
						m_threadSaveData = null;
					}
					if (m_channel != null)
					{
						m_channel.CloseAsync();
						m_channel = null;
					}
				}
			}
			catch (Exception e)
			{
				Application.ActiveApplication.Output.Output(e.Message, InfoType.Exception);
			}
		}

		/// <summary>
		/// Forwards a JSON reply to listeners of the parameter's change event without touching the
		/// queues or recordsets.
		/// </summary>
		public void SetResponse(JObject jObject)
		{
			m_realTimeFlowDataParameter.OnFlowDataChanged(new RealTimeFlowDataChangedArgs(m_realTimeFlowDataParameter, jObject));
		}

		public void SeeVideo()
		{

		}
		#endregion

		#region Tcp/IP协议
		public IChannel Channel
		{
			get
			{
				return m_channel;
			}
		}

		private void Init(ISocketChannel channel)
		{
			IChannelPipeline pipeline = channel.Pipeline;
			// Frames carry a 4-byte length at offset 0, which is stripped before the handler sees
			// the payload, up to 65535 bytes. Example: a length of 10 followed by 10 bytes yields
			// a 10-byte frame.
			pipeline.AddLast(new LengthFieldBasedFrameDecoder(65535, 0, 4, 0, 4));
			pipeline.AddLast(new MessagePackEncoder());
			pipeline.AddLast(new RealTimeFlowDataHandler(this));
		}
		#endregion

		#region 线程

		/// <summary>
		/// 数据写入数据集线程
		/// </summary>
		private void SaveRealTimeData()
		{
			Thread.Sleep(1000 * 10);
			while (m_realTimeFlowDataParameter.RealTimeFlowDataState == RealTimeFlowDataState.RUNNING)
			{
				SaveDataToDataset();
				Thread.Sleep(1000 * 10);
			}
		}
		#endregion

	}
}
