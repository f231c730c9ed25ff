// Stand-in for the Visual Basic runtime's Strings.StrConv and Interaction.CallByName
// (Microsoft.VisualBasic), which Mono lacks: case conversion, and a member called by its name.
using System;
using System.Globalization;
using System.Reflection;

namespace Microsoft.VisualBasic
{
    public enum VbStrConv
    {
        None = 0,
        Uppercase = 1,
        Lowercase = 2,
        ProperCase = 3
    }

    public enum CallType
    {
        Get = 2,
        Let = 4,
        Set = 8
    }

    public static class Strings
    {
        public static string StrConv(string str, VbStrConv conversion, int localeId = 0)
        {
            TextInfo text = CultureInfo.CurrentCulture.TextInfo;
            switch (conversion)
            {
                case VbStrConv.Uppercase:
                    return text.ToUpper(str);
                case VbStrConv.Lowercase:
                    return text.ToLower(str);
                case VbStrConv.ProperCase:
                    // The first letter of every word, words being parted by white space, in upper case.
                    char[] chars = text.ToLower(str).ToCharArray();
                    for (int i = 0; i < chars.Length; i++)
                    {
                        if (i == 0 || char.IsWhiteSpace(chars[i - 1]))
                        {
                            chars[i] = text.ToUpper(chars[i]);
                        }
                    }

                    return new string(chars);
                default:
                    return str;
            }
        }
    }

    public static class Interaction
    {
        public static object CallByName(object objectRef, string procName, CallType useCallType, params object[] args)
        {
            // Only a property is looked up here, and an unknown name fails with a
            // NullReferenceException. Visual Basic's CallByName can also call methods, and throws
            // MissingMemberException for an unknown name.
            PropertyInfo property = objectRef.GetType().GetProperty(procName);
            if (useCallType == CallType.Get)
            {
                return property.GetValue(objectRef, null);
            }

            property.SetValue(objectRef, Convert.ChangeType(args[0], property.PropertyType), null);
            return null;
        }
    }
}
