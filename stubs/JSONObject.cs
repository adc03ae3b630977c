// Stand-in for the outside library's JSON helpers: a JSON object as a dictionary, parsed by
// Newtonsoft.Json, and the one conversion the send-test window calls.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Kingdee.BOS.JSON
{
	public class JSONObject : Dictionary<string, object>
	{
		public static JSONObject Parse(string json)
		{
			return JsonConvert.DeserializeObject<JSONObject>(json);
		}

		public void Put(string key, object value)
		{
			this[key] = value;
		}
	}
}

namespace Kingdee.BOS.Util
{
	public static class ObjectUtils
	{
		public static long Object2Int64(object value, long defaultValue)
		{
			try
			{
				return value == null ? defaultValue : Convert.ToInt64(value);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}
	}
}
