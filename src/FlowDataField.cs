/*
 * Holds one attribute parsed from a flow data message: its key, its value stored as text, and the
 * field name and field type it maps to. The three-argument constructor defaults the type to Text.
 * All four values can be replaced later through their setters.
 */
using SuperMap.Data;

namespace SuperMap.Desktop
{
    /// <summary>
    /// 解析流数据返回的属性字段
    /// </summary>
    public class FlowDataField
    {
        /// <summary>
        /// Key as it appears in the incoming message.
        /// </summary>
        private string m_key;
        /// <summary>
        /// Always a string; the constructor converts any value it is given.
        /// </summary>
        private string m_value;
        private string m_fieldName;
        private FieldType m_fieldType;
        /// <summary>
        /// 构造流数据属性
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <param name="fieldName">字段名称</param>
        public FlowDataField(string key, object value, string fieldName)
            : this(key, value, fieldName, FieldType.Text)
        {
        }
        /// <summary>
        /// 构造流数据属性
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="fieldType">字段类型</param>
        public FlowDataField(string key, object value, string fieldName, FieldType fieldType)
        {
            m_key = key;
            // A null value becomes "" and any other value becomes its ToString() text, so for
            // example the integer 3 is stored as "3".
            m_value = value == null ? "" : value.ToString();
            m_fieldName = fieldName;
            // Only a label for the field; Value is not checked against it or converted to it.
            m_fieldType = fieldType;
        }
        /// <summary>
        /// 键
        /// </summary>
        public string Key
        {
            get
            {
                return m_key;
            }
            set
            {
                m_key = value;
            }
        }
        /// <summary>
        /// 键值
        /// </summary>
        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }
        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName
        {
            get
            {
                return m_fieldName;
            }
            set
            {
                m_fieldName = value;
            }
        }
        /// <summary>
        /// 字段类型
        /// </summary>
        public FieldType FieldType
        {
            get
            {
                return m_fieldType;
            }
            set
            {
                m_fieldType = value;
            }
        }
    }
}
