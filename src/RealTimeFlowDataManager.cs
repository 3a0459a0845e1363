/*
 * Keeps the single, lazily created list of real-time collection parameters. The list is loaded
 * from an XML history file in the user directory, and the whole file is rewritten after each add
 * or remove. The manager also checks proposed parameter names for uniqueness and lists the result
 * datasets already taken by other parameters. Dataset monitor events are forwarded to every
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using SuperMap.Desktop.CommonToolkit;
using SuperMap.Desktop.UI;
using SuperMap.Data;
using SuperMap.Desktop.Properties;
using System.Windows.Forms;

namespace SuperMap.Desktop
{
	/// <summary>
	/// 实时数据采集管理类
	/// </summary>
	public class RealTimeFlowDataManager
	{
		private static RealTimeFlowDataManager m_realTimeFlowDataManager = null;
		private List<RealTimeFlowDataParameter> m_realTimeFlowDataParameters = new List<RealTimeFlowDataParameter>();
		/// <summary>
		/// A file name without an extension, joined to the user directory with '/'.
		/// </summary>
		private static string HISTORY_FILE_PATH = PathWrap.iDesktopJavaUserNameDirectoryPath + Path.AltDirectorySeparatorChar + "RealTimeRecentAddress";
		#region 属性

		private RealTimeFlowDataManager()
		{
			// Removing before adding keeps this instance's handler registered at most once.
			RealTimeFlowDataDatasetMonitor.RealTimeFlowDataDatasetChanged -= new RealTimeFlowDataDatasetMonitor.RealTimeFlowDataDatasetEventHander(RealTimeFlowDataDatasetMonitor_RealTimeFlowDataDatasetChanged);
			RealTimeFlowDataDatasetMonitor.RealTimeFlowDataDatasetChanged += new RealTimeFlowDataDatasetMonitor.RealTimeFlowDataDatasetEventHander(RealTimeFlowDataDatasetMonitor_RealTimeFlowDataDatasetChanged);
			// A read or parse error is reported; parameters read before the error stay in the
			// list.
			InitRealTimeFlowDataParameterFromHistoryFile();
		}

		/// <summary>
		/// 从保存的默认文件中解析各个实时数据采集实例参数集
		/// </summary>
		private void InitRealTimeFlowDataParameterFromHistoryFile()
		{
			try
			{
				if (File.Exists(HISTORY_FILE_PATH))
				{
					XmlDocument document = new XmlDocument();
					document.Load(HISTORY_FILE_PATH);
					// The root element, whether or not an XML declaration comes before it.
					XmlNode xmlNodes = document.DocumentElement;
					if (xmlNodes != null && xmlNodes.ChildNodes.Count > 0)
					{
						foreach (XmlNode xmlNode in xmlNodes.ChildNodes)
						{
							// Only RealTimeFlowData children are read, in file order, so the
							// indexer and GetLastRealTimeFlowDataParameter follow that order.
							if (xmlNode.Name.Equals("RealTimeFlowData"))
							{
								RealTimeFlowDataParameter realTimeFlowDataParameter = new RealTimeFlowDataParameter();
								realTimeFlowDataParameter.FromXML(xmlNode as XmlElement);
								m_realTimeFlowDataParameters.Add(realTimeFlowDataParameter);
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
		/// 获取实时数据采集管理类
		/// </summary>
		public static RealTimeFlowDataManager FlowDataManager
		{
			get
			{
				if (m_realTimeFlowDataManager == null)
				{
					m_realTimeFlowDataManager = new RealTimeFlowDataManager();
				}
				return m_realTimeFlowDataManager;
			}
		}
		#endregion

		#region public方法

		/// <summary>
		/// 新建实时数据采集参数
		/// </summary>
		/// <param name="timeFlowDataParameter"></param>
		public void AddRealTimeFlowDataParameter(RealTimeFlowDataParameter timeFlowDataParameter)
		{
			m_realTimeFlowDataParameters.Add(timeFlowDataParameter);
			Save();
		}

		/// <summary>
		/// 删除某个实时数据采集参数
		/// </summary>
		/// <param name="timeFlowDataParameter"></param>
		public void RemoveRealTimeFlowDataParameter(RealTimeFlowDataParameter timeFlowDataParameter)
		{
			m_realTimeFlowDataParameters.Remove(timeFlowDataParameter);
			Save();
		}

		/// <summary>
		/// 提供索引器
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public RealTimeFlowDataParameter this[int index]
		{
			get
			{
				// An index past the end returns null; a negative index is not checked and throws
				// from the list.
				if (index > m_realTimeFlowDataParameters.Count - 1)
				{
					return null;
				}
				return m_realTimeFlowDataParameters[index];
			}
		}

		/// <summary>
		/// 获取存放的实时数据采集参数的个数
		/// </summary>
		public int Count
		{
			get
			{
				return m_realTimeFlowDataParameters.Count;
			}
		}

		/// <summary>
		/// 获取实时数据采集参数名中合法的新名称
		/// </summary>
		/// <returns></returns>
		public string GetAvailableRealTimeFlowDataInstanceName()
		{
			List<string> usedNames = new List<string>();
			foreach (var item in m_realTimeFlowDataParameters)
			{
				usedNames.Add(item.Name);
			}
			return StringWrap.GetAvaliableString(RealTimeFlowDataResources.String_RealTimeFlowData, usedNames);
		}

		/// <summary>
		/// 获取可用的实时数据采集参数名
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool IsAvailableRealTimeFlowDataInstanceName(string name, RealTimeFlowDataParameter currentParameter)
		{
			try
			{
				if (string.IsNullOrEmpty(name))
				{
					return false;
				}
				foreach (var item in m_realTimeFlowDataParameters)
				{
					if (currentParameter != item && name.Equals(item.Name, StringComparison.InvariantCultureIgnoreCase))
					{
						return false;
					}
				}
			}
			catch (Exception e)
			{
				Application.ActiveApplication.Output.Output(e.Message, InfoType.Exception);
			}

			return true;
		}

		/// <summary>
		/// 获取最新的实时数据采集参数
		/// </summary>
		/// <returns></returns>
		public RealTimeFlowDataParameter GetLastRealTimeFlowDataParameter()
		{
			if (m_realTimeFlowDataParameters.Count > 0)
			{
				return m_realTimeFlowDataParameters[m_realTimeFlowDataParameters.Count - 1];
			}
			return null;
		}

		/// <summary>
		/// 获取已经被使用的结果数据集
		/// </summary>
		/// <returns></returns>
		public List<Dataset> GetUsedDataset(RealTimeFlowDataParameter currentRealTimeFlowDataParameter)
		{
			List<Dataset> datasets = new List<Dataset>();
			foreach (var item in m_realTimeFlowDataParameters)
			{
				if (currentRealTimeFlowDataParameter != item && item.ResultDataset != null)
				{
					datasets.Add(item.ResultDataset);
				}
			}
			return datasets;
		}

		/// <summary>
		/// 保存实时数据采集参数
		/// </summary>
		public void Save()
		{
			XmlDocument xmlDoc = new XmlDocument();
			try
			{
				xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
				XmlElement rootElement = xmlDoc.CreateElement("RealTimeFlowDatas");
				xmlDoc.AppendChild(rootElement);
				foreach (var item in m_realTimeFlowDataParameters)
				{
					item.ToXML(xmlDoc, rootElement);
				}

			}
			catch (Exception e)
			{
				Application.ActiveApplication.Output.Output(e.Message, InfoType.Exception);
			}
			xmlDoc.Save(HISTORY_FILE_PATH);
		}
		#endregion

		#region 监控数据集变化
		/// <summary>
		/// Passes each dataset change to every parameter in turn; an exception stops the pass for
		/// the parameters after it.
		/// </summary>
		private void RealTimeFlowDataDatasetMonitor_RealTimeFlowDataDatasetChanged(RealTimeFlowDataDatasetArgs args)
		{
			try
			{
				foreach (var item in m_realTimeFlowDataParameters)
				{
					item.DatasetUsingChanged(args);
				}
			}
			catch (Exception e)
			{
				Application.ActiveApplication.Output.Output(e.Message, InfoType.Exception);
			}
		}
		#endregion
	}
}
