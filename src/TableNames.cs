/*
 * Models table names as a string-backed enumeration: a fixed set of shared static instances, with
 * equality, hashing and both string conversions all keyed on Name compared case-insensitively
 * under the current culture. A string converts to the matching static instance, or to a new
 * instance for any other non-blank name. A null or blank string converts to null, and a null
 * instance converts to an empty string.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Rendanix.Patient
{
    /// <summary>
    /// 表名枚举 - The table names enumeration
    /// </summary>
    public class TableNames : Rendanix.Model.Enum, IEquatable<TableNames>
    {
        /// <summary>
        /// A null, empty or whitespace name throws ArgumentNullException, so every instance carries
        /// a usable Name for comparisons.
        /// </summary>
        public TableNames(string name, string text = "") : base(name, text)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            Name = name;
        }

        /// <summary>
        /// 获取 名称
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// 在线租户
        /// </summary>
        [Description("在线租户")]
        public readonly static TableNames OnlineTenant = new("OnlineTenant", "在线租户");

        /// <summary>
        /// 病人门诊信息
        /// </summary>
        [Description("病人门诊信息")]
        public readonly static TableNames Outpatient = new("Outpatient", "病人门诊信息");

        /// <summary>
        /// 病人住院信息
        /// </summary>
        [Description("病人住院信息")]
        public readonly static TableNames Inpatient = new("Inpatient", "病人住院信息");

        /// <summary>
        /// 锁
        /// </summary>
        [Description("锁")]
        public readonly static TableNames CapLock = new("CapLock", "锁");

        /// <summary>
        /// 发布消息
        /// </summary>
        [Description("发布消息")]
        public readonly static TableNames CapPublished = new("CapPublished", "发布消息");

        /// <summary>
        /// 接收消息
        /// </summary>
        [Description("接收消息")]
        public readonly static TableNames CapReceived = new("CapReceived", "接收消息");


        /// <summary>
        /// 确定当前枚举值与同一类型给的另一枚举值是否相等
        /// </summary>
        /// <param name="other">被比较的枚举值</param>
        /// <returns></returns>
        public bool Equals([NotNullWhen(true)] TableNames other)
        {
            // A null other gives a null right-hand side, so the result is false. Casing is
            // ignored, so a new instance named "inpatient" equals Inpatient.
            return string.Equals(Name, other?.Name, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// 确定当前枚举值与指定的对象是否相等
        /// </summary>
        /// <param name="obj">被比较的对象</param>
        /// <returns></returns>
        public override bool Equals([NotNullWhen(true)] object obj)
        {
            // Anything that is not a TableNames becomes null through the as cast, so the result is
            // false.
            return Equals(obj as TableNames);
        }

        /// <summary>
        /// 转为字符串表示形式
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// 返回当前枚举值的哈希代码
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes with the comparison that Equals uses, so names that Equals treats as equal
            // land in the same bucket.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(Name);
        }

        public static bool operator ==(TableNames left, TableNames right)
        {
            // Two nulls are equal, and a null left with a non-null right is not. Only a non-null
            // left reaches Equals, which avoids a null dereference.
            if (left is null) return right is null;

            return left.Equals(right);
        }

        public static bool operator !=(TableNames left, TableNames right)
        {
            return !(left == right);
        }

        public static implicit operator string(TableNames name)
        {
            // Null becomes string.Empty rather than null, so callers always get a string.
            if (name == null) return string.Empty;

            return name.Name;
        }

        public static implicit operator TableNames(string name)
        {
            // Blank input returns null instead of reaching the constructor, which would throw.
            if (string.IsNullOrWhiteSpace(name)) return null;

            // Upper-casing maps "inPatient" to the shared Inpatient instance. An unmatched name
            // such as "Orders" yields new TableNames("Orders") with empty text.
            return name.ToUpper() switch
            {
                "ONLINETENANT" => OnlineTenant,
                "OUTPATIENT" => Outpatient,
                "INPATIENT" => Inpatient,
                "CAPLOCK" => CapLock,
                "CAPPUBLISHED" => CapPublished,
                "CAPRECEIVED" => CapReceived,
                _ => new TableNames(name),
            };
        }
    }
}
