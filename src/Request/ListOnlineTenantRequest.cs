using System;
using System.ComponentModel;
using Rendanix.Model;

namespace Rendanix.Patient.Request
{
    /// <summary>
    /// 获取在线租户列表请求类
    /// </summary>
    [Serializable]
    [Description("获取在线租户列表请求类")]
    [DisplayName("获取在线租户列表请求类")]
    public class ListOnlineTenantRequest : IRequest
    {
    }
}
