/*
 * Holds one bindable entry that pairs a name with a string value and adds an optional description.
 */
namespace NormeTra.RHPS.Ctrl
{


	public class BindItem
	{
		public BindItem()
		{
		}

		#region 属性 

		/// <summary>
		/// 属性的中文名称
		/// </summary>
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

		/// <summary>
		/// 属性值
		/// </summary>
		public string Value
		{
			get
			{
				return strValue;
			}
			set
			{
				strValue = value;
			}
		}
		/// <summary>
		/// 说明（方剂主治提示）
		/// </summary>
		public string Discrip { get; set; }

		/// <summary>
		/// Because these start empty, Name and Value return empty strings before assignment, while
		/// Discrip stays null until it is set.
		/// </summary>
		private string strName = "";
		private string strValue = "";
		#endregion
	}
}
