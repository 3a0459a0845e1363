/*
 * Pairs a JSON message with a type code and a counter. The counter starts at 0 and rises by one on
 * each ChangeState call; the static STATE_ fields name its values 1 to 3.
 */
using Newtonsoft.Json.Linq;

namespace SuperMap.Desktop
{
	/// <summary>
	/// 有方向操作流程
	/// </summary>
	public class OrderTrack
	{
		private JObject jsonObject;
		private int m_state;
		private int m_type = -1;

		public static int STATE_SERVER_RESPONSE = 1;
		public static int STATE_BROADCAST_RESPONSE = 2;
		public static int STATE_BROADCAST_RUN = 3;
		

		public OrderTrack(JObject jsonObject, int type)
		{
			this.jsonObject = jsonObject;
			m_type = type;
		}

		public JObject JsonObject
		{
			get
			{
				return jsonObject;
			}
		}

		public void ChangeState()
		{
			m_state++;
		}

		public int State
		{
			get
			{
				return m_state;
			}
		}
	}
}
