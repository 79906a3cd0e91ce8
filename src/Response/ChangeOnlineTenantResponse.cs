using Rendanix.Model;
using System.Collections.Generic;

namespace Rendanix.Patient.Response
{
    /// <summary>
    /// 切换在线租户
    /// </summary>
    public class ChangeOnlineTenantResponse: IResponse, IEntity
    {
        /// <summary>
        /// 名字
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// 在线
        /// </summary>
        public virtual bool IsOnline { get; set; }

        /// <summary>
        /// 切换租户集合
        /// </summary>
        public virtual IEnumerable<OnlineTenant> Tenants { get; set; }
    }
}
