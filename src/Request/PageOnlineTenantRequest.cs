using System;
using System.ComponentModel;
using Rendanix.Model.Request;

namespace Rendanix.Patient.Request
{
    /// <summary>
    /// 获取在线租户分页列表请求类
    /// </summary>
    [Serializable]
    [Description("获取在线租户分页列表请求类")]
    [DisplayName("获取在线租户分页列表请求类")]
    public class PageOnlineTenantRequest : PageRequest
    {
    }
}
