using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace DesktopConnectorInterop
{
    public static class ExtensionUtils
    {
        /// <summary>
        /// The struct constraint admits any value type, so the enum check happens at run time. A
        /// combined flags value such as View | Create matches no single member, so its ToString,
        /// "View, Create", is returned.
        /// </summary>
        public static string GetDescription<T>(this T enumerationValue)
            where T : struct
        {
            Type type = enumerationValue.GetType();
            if (!type.IsEnum)
            {
                throw new ArgumentException("EnumerationValue must be of Enum type", "enumerationValue");
            }

            //Tries to find a DescriptionAttribute for a potential friendly name
            //for the enum
            MemberInfo[] memberInfo = type.GetMember(enumerationValue.ToString());
            if (memberInfo != null && memberInfo.Length > 0)
            {
                object[] attrs = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attrs != null && attrs.Length > 0)
                {
                    //Pull out the description value
                    return ((DescriptionAttribute)attrs[0]).Description;
                }
            }

            //If we have no description attribute, just return the ToString of the enum
            return enumerationValue.ToString();
        }

        /// <summary>
        /// Case-sensitive exact match. Null or unknown text gives Undefined.
        /// </summary>
        public static DriveType Desc2DriveType(string description)
        {
            var values = Enum.GetValues(typeof(DriveType));
            foreach (DriveType value in values)
            {
                if (value.GetDescription().Equals(description))
                    return value;
            }

            return DriveType.Undefined;
        }
    }
}
