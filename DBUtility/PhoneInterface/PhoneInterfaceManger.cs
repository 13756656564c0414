/*
 * Builds one BasePhoneInterface per version name by reflection from the type
 * DBUtility.PhoneInterface.<name>, and caches it.
 */
using System.Collections.Generic;
using System.Reflection;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 按版本名创建手机接口类 DBUtility.PhoneInterface.版本名，每个版本一个对象
    /// </summary>
    public class PhoneInterfaceManger
    {
        private static readonly object objs = new object();

        private static readonly Dictionary<string, BasePhoneInterface> operClassesDict = new Dictionary<string, BasePhoneInterface>();

        public static BasePhoneInterface getPhoneInterfaceVersion(string name)
        {
            // The lock covers both the lookup and the Add, so concurrent callers never create two
            // instances for one name.
            lock (objs)
            {
                BasePhoneInterface reference;
                if (!operClassesDict.TryGetValue(name, out reference))
                {
                    // An unknown type, or one that is not a BasePhoneInterface, gives null, and
                    // that null is cached too.
                    reference = Assembly.GetExecutingAssembly().CreateInstance("DBUtility.PhoneInterface." + name) as BasePhoneInterface;
                    operClassesDict.Add(name, reference);
                }
                return reference;
            }
        }
    }
}
