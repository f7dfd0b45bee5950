using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace EmailExtractor
{
    public class SerialHelper
    {
        /// <summary>
        /// Устанавливаем данные об объекте obj из информации об объекте serializationInfo
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="serializationInfo"></param>
        /// <param name="context"></param>
        public static void SetObjectData(object obj, SerializationInfo serializationInfo, StreamingContext context)
        {
            try
            {
                // Получаем информацию о всех полях объекта obj
                FieldInfo[] fields = obj.GetType().GetFields(BindingFlags.Public |
                                                             BindingFlags.NonPublic | BindingFlags.Instance);
                
                // Для каждого поля
                foreach (FieldInfo field in fields)
                {
                    // Если поле не NotSerialized и не делегат
                    if ((field.Attributes & FieldAttributes.NotSerialized) == 0 &&
                        (!field.FieldType.IsSubclassOf(typeof(Delegate))) &&
                        (!field.FieldType.IsSubclassOf(typeof(MulticastDelegate))))
                    {
                        try
                        {
                            // Получаем информацию об этом поле из serializationInfo
                            object value = serializationInfo.GetValue(field.Name, field.FieldType);                            
                            
                            // Устанавливаем значение поля для объекта obj
                            field.SetValue(obj, value);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception Exx)
            {
                ExMgr.Alert(Exx);
            }
        }

        /// <summary>
        /// Получаем данные об объекте obj и загружаем их в serializationInfo
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="serializationInfo"></param>
        /// <param name="context"></param>
        public static void GetObjectData(object obj, SerializationInfo serializationInfo, StreamingContext context)
        {
            try
            {
                // Получаем информацию о всех полях объекта obj
                FieldInfo[] fields = obj.GetType().GetFields(BindingFlags.Public |
                                                             BindingFlags.NonPublic | BindingFlags.Instance);
                // Для каждого поля
                foreach (FieldInfo field in fields)
                {
                    // Если поле не NotSerialized и не делегат
                    if ((field.Attributes & FieldAttributes.NotSerialized) == 0 &&
                        (!field.FieldType.IsSubclassOf(typeof(Delegate))) &&
                        (!field.FieldType.IsSubclassOf(typeof(MulticastDelegate))))
                    {
                        // Загружаем его информацию в serializationInfo
                        serializationInfo.AddValue(field.Name, field.GetValue(obj));
                    }
                }
            }
            catch (Exception Exx)
            {
                ExMgr.Alert(Exx);
            }
        }
    }
}
