/*
 * Returns the public instance properties of T through reflection. It first instantiates T with
 * Activator, so a type without a public parameterless constructor, or any other failure, prints
 * the exception message and returns null instead of an array.
 */
using System;
using System.Reflection;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    public class ClassHelper
    {
        #region 获取类属性数组

        /// <summary>
        /// 获取类属性数组
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static PropertyInfo[] GetPropertyInfoArray<T>()
        {
            PropertyInfo[] properties = null;
            try
            {
                Type t = typeof(T);
                Activator.CreateInstance(t);
                properties = t.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return properties;
        }

        #endregion
    }
}
