/*
 * Reads configuration from a remote HTTP service and turns it into typed values or filled object
 * graphs. GetSectionKeyValue fetches the text of one key and converts it through ChangeToVal.
 * GetSectionObj fetches a section's project tree, takes a reflection map of the target type from
 * the static per-type cache (built by GetUniformMapByEntity and DoMap), then creates the object
 * and fills it through ActDoSerialize. ActDoSerialize walks the map and the tree together,
 * recursing into child projects, building collections for List and Kvs mappings, and assigning
 * plain properties from items whose keys match property names case-insensitively.
 */
using Evnerix.Common.UniformConfigApplicationEntity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using static Evnerix.CommonUtil.MapConfigFactory;

namespace Evnerix.CommonUtil.UniformConfigExtend
{
    public class UniformConfigComponent : IConfig
    {
        /// <summary>
        /// Service root, placed directly before the endpoint paths, which begin with a slash.
        /// </summary>
        private string _baseUrl;

        #region 静态映射属性信息缓存
        /// <summary>
        /// Mappings keyed by target type, static so all instances share them; filled lazily by
        /// GetUniformMapByEntity.
        /// </summary>
        public static ConcurrentDictionary<Type, UniformConfigMap> DictMapperConfigInfos = new ConcurrentDictionary<Type, UniformConfigMap>();
        #endregion

        public UniformConfigComponent(string baseUrl)
        {
            this._baseUrl = baseUrl;
        }

        /// <summary>
        /// 当前配置类型
        /// </summary>
        public ConfigType CurrentConfigType { get { return ConfigType.UniformConfig; } }

        /// <summary>
        /// 获取节点与键值对一致的值
        /// </summary>
        /// <typeparam name="T">返回类型泛型</typeparam>
        /// <param name="sectionName">节点</param>
        /// <param name="keyName">键名称</param>
        /// <param name="defaultValue">键名称不存在时的默认值</param>
        /// <param name="pid">项目id</param>
        /// <param name="cid">公司id</param>
        /// <returns>默认值|键对应的值</returns>
        public T GetSectionKeyValue<T>(string sectionName, string keyName, T defaultValue, int pid = 0, int cid=0)
        {
            // The group id joins company and project ids as cid_pid; e.g. base B, section S, key
            // K, pid 3, cid 7 gives B/UniformConfig/GetValueByKey?projectName=S&key=K&groupId=7_3,
            // with section and key inserted as given.
            string url = string.Format("{0}{1}?projectName={2}&key={3}&groupId={4}_{5}", this._baseUrl, UniformCommonInfo.KeyInfoAddr, sectionName, keyName, cid, pid);
            string val = HttpHelper.GetRequest(url, "application/json", 5000);
            // A null or empty reply returns defaultValue, so an unset key and an empty stored
            // value look the same to the caller.
            if (string.IsNullOrEmpty(val)) { return defaultValue; }
            return ChangeToVal<T>(val);
        }

        //提取公共转换类型代码
        private T ChangeToVal<T>(string itemVal)
        {
            Type t = typeof(T);

            // Strings return unchanged, even when the text looks like JSON, because this test
            // comes before the JSON one.
            if (t == typeof(string))
            {
                return (T)(object)itemVal;
            }
            else if (itemVal.StartsWith("{") && itemVal.EndsWith("}") || itemVal.StartsWith("[") && itemVal.EndsWith("]"))
            {
                return JsonHelper.DeserializeObj<T>(itemVal);
            }
            else
            { 
                if (string.IsNullOrEmpty(itemVal))
                {
                    // Empty text yields the type default; GetSectionKeyValue returns the caller's
                    // default value before reaching here.
                    return default(T);
                }
                else
                {
                    // Booleans accept "0"/"1" and case-insensitive "true"/"false"; e.g. "1" gives
                    // true and "TRUE" gives true.
                    if  (t == typeof(bool))
                    {
                        if (itemVal == "0" || itemVal == "1")
                        {
                            return (T)(object)(itemVal == "1");
                        }
                        else
                        {
                            if (itemVal.ToLower() == "true" || itemVal.ToLower() == "false")
                            {
                                return (T)(object)(itemVal.ToLower() == "true");
                            }
                        }
                    }
                    // Other text, including a bool value not matched above, goes to
                    // Convert.ChangeType, which throws on text it cannot parse; e.g. "42" as int
                    // gives 42.
                    return (T)Convert.ChangeType(itemVal, t);
                }
            }
        }

        /// <summary>
        /// 获取特定类型的配置组串器（内部处理映射）
        /// </summary>
        /// <typeparam name="T">特定类型</typeparam>
        /// <param name="sectionName">节点</param>
        /// <param name="pid">项目ID</param>
        /// <param name="cid">公司ID</param>
        /// <returns>映射后的结果</returns>
        public T GetSectionObj<T>(string sectionName, int pid = 0, int cid=0)
        {
            // Same group id form as GetSectionKeyValue, but asks the tree endpoint for the whole
            // section, with no key.
            string url = string.Format("{0}{1}?projectName={2}&groupId={3}_{4}", this._baseUrl, UniformCommonInfo.SectionTreeInfoAddr, sectionName, cid, pid);
            string val = HttpHelper.GetRequest(url, "application/json", 5000);
            GenericResponseMsg<UniformConfigProject> resultInfo = JsonHelper.DeserializeObj<GenericResponseMsg<UniformConfigProject>>(val);
            // Result 1 means the tree came back; any other result yields default(T), which is null
            // for a class.
            if (resultInfo.Result == 1)
            {
                Type t = typeof(T);
                // The map for T is built on the first call and reused after that.
                var mapTemp = GetUniformMapByEntity(t);
                return DoSerialize<T>(mapTemp, resultInfo.Data);
            }
            else
            {
                return default(T);
            }
        }

        //反序列化实体
        private T DoSerialize<T>(UniformConfigMap mapper,UniformConfigProject projectInfo)
        {
            // T needs a public parameterless constructor; ActDoSerialize fills this same object
            // and returns it, hence the cast back.
            T instance = Activator.CreateInstance<T>(); //创建实例
            instance = (T)(ActDoSerialize(instance, mapper, projectInfo));//进行反序列化数据填充
            return instance;
        }

        //实际反序列化过程
        private object ActDoSerialize(object instance, UniformConfigMap mapper, UniformConfigProject projectInfo)
        {
            // Child mappings are applied only when the tree node has children and the map has
            // child entries.
            if (projectInfo.Children != null && mapper.ProjectInfos != null)
            {
                foreach (var map in mapper.ProjectInfos)
                {
                    // A List mapping turns every child of the current node into one element of
                    // ActualType, filled recursively with this same map, and adds it through the
                    // cached Add method.
                    if (map.ProjectDataType == ConfigProjectType.List)
                    {
                        object listProObj = Activator.CreateInstance(map.PropInfo.PropertyType);//列表类型实例化
                        foreach(var proInfo in projectInfo.Children)
                        {
                            //创建值对象
                            object projectVal = Activator.CreateInstance(map.ActualType);
                            // The element map's MapInfos describe the element type, so the child's
                            // items fill the element's plain properties.
                            projectVal = ActDoSerialize(projectVal, map, proInfo);
                            map.MethInfo.Invoke(listProObj, new object[] { projectVal });
                        }
                        map.PropInfo.SetValue(instance, listProObj);
                    }
                    else if (map.ProjectDataType == ConfigProjectType.Kvs)
                    {
                        object kvObj = Activator.CreateInstance(map.PropInfo.PropertyType);//列表类型实例化
                        // A Kvs mapping reads only the first child's items, turning each into one
                        // element with its key and value properties set; no child gives no element.
                        foreach (var item in projectInfo.Children.Take(1).SelectMany(c => c.Items))
                        {
                            object kvVal = Activator.CreateInstance(map.ActualType);
                            kvVal = KvSerialize(kvVal, map.MapInfos, item);
                            map.MethInfo.Invoke(kvObj, new object[] { kvVal });
                        }
                        map.PropInfo.SetValue(instance, kvObj);
                    }
                    else
                    {
                        // A collection property whose mapping is neither List nor Kvs is skipped.
                        if (map.IsList) { continue; }
                        // Otherwise the single object is filled from the first child whose
                        // ProjectName equals the map's, compared case-sensitively; without a match
                        // the property keeps its value.
                        var projectKv = projectInfo.Children.Where(p => p.ProjectName == map.ProjectName).FirstOrDefault();
                        if (projectKv != null)
                        {
                            object projectVal = Activator.CreateInstance(map.ProjectType);//创建值对象
                            ActDoSerialize(projectVal, map, projectKv);
                            map.PropInfo.SetValue(instance, projectVal);
                        }
                    }
                }
            }
            if (mapper.MapInfos != null && projectInfo.Items != null)
            {
                foreach (var item in mapper.MapInfos)
                {
                    // Plain properties match items by lower-cased key, the first match winning;
                    // e.g. property TimeOut takes item "TIMEOUT". Properties with no matching item
                    // keep their current value.
                    var kvinfo = projectInfo.Items.Where(p => p.ItemKey.ToLower() == item.LowerPropertyName).FirstOrDefault();
                    if (kvinfo != null)
                    {
                        //因为部分对象枚举类型被转为int,CSRedis配置中心转为值时报错 
                        item.PropInfo.SetValue(instance, BaseConvert(kvinfo.ItemValue, item.PropInfo.PropertyType));
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// Enum types go through Enum.Parse, which accepts a member name or its number as text,
        /// e.g. "2"; everything else uses Convert.ChangeType.
        /// </summary>
        public static object BaseConvert(string value, Type type)
        {
            if (type.IsEnum)
                return Enum.Parse(type, value);
            return Convert.ChangeType(value, type);
        }
        /// <summary>
        /// 键值对序列化
        /// </summary>
        /// <param name="ins">实例</param>
        /// <param name="mapInfo">映射配置</param>
        /// <param name="itemInfo">kv数据源</param>
        /// <returns></returns>
        private object KvSerialize(object ins,List<UniformMapInfo> mapInfo,UniformConfigItem itemInfo)
        {
            // ConfigKey properties get the item key and ConfigValue properties the item value,
            // both as raw strings without conversion; a property with both flags gets only the
            // key, and others stay unset.
            foreach (var p in mapInfo)
            {
                if (p.IsProKey)
                {
                    p.PropInfo.SetValue(ins, itemInfo.ItemKey);
                }
                else if (p.IsProValue)
                {
                    p.PropInfo.SetValue(ins, itemInfo.ItemValue);
                }
            }
            return ins;
        }

        //内部映射区域（静态）
        #region 内部映射区域（静态）
        //获取统一配置类型的映射信息
        private UniformConfigMap GetUniformMapByEntity(Type tDest)
        {
            // Any generic type is refused here, not only collections.
            if (tDest.IsGenericType)
            {
                throw new Exception("统一配置映射实体不能为集合！");
            }
            // The check and the add are separate steps, so two threads may both build a map;
            // TryAdd keeps the first, and both then read the stored one.
            if (!DictMapperConfigInfos.ContainsKey(tDest))
            {
                DictMapperConfigInfos.TryAdd(tDest, DoMap(tDest));
            }
            return DictMapperConfigInfos[tDest];
        }

        //做映射
        private UniformConfigMap DoMap(Type tDest,ConfigItemsAttribute proAttr = null, PropertyInfo proInfo = null, bool isList = false)
        {
            //获取目标类型的属性信息
            PropertyInfo[] propertyInfos = tDest.GetProperties();
            UniformConfigMap ucMap = new UniformConfigMap();

            //属性信息
            if (proAttr != null)
            {
                // These fields are set only for child maps built from a ConfigItems property; the
                // root map for T leaves them unset.
                ucMap.ProjectName = proAttr.ProjectName;
                ucMap.ProjectDataType = proAttr.ProjectDataType;
                ucMap.IsList = isList;
                if (ucMap.IsList)
                {
                    // The element-adding method is looked up by name on the collection type, e.g.
                    // List<Foo>.Add.
                    ucMap.MethInfo = proInfo.PropertyType.GetMethod("Add");
                }
                // Both types are the element type for a collection property, or the property type
                // otherwise.
                ucMap.ActualType = tDest;
                ucMap.ProjectType = tDest;
                ucMap.PropInfo = proInfo;
            }

            //实际映射信息
            ucMap.MapInfos = new List<UniformMapInfo>();
            // ConfigKey and ConfigValue only set flags, so such properties still land in MapInfos
            // and are also matched by name as plain items.
            foreach (var p in propertyInfos)
            {
                var attr_arr = p.GetCustomAttributes();
                UniformMapInfo um = new UniformMapInfo();
                um.PropertyName = p.Name;
                um.PropInfo = p;
                bool isChildProject = false;
                //处理属性标注
                if (attr_arr != null && attr_arr.Count() > 0)
                {
                    foreach (var attr in attr_arr)
                    {
                        //先处理键值对
                        ConfigKeyAttribute proKey = attr as ConfigKeyAttribute;
                        if (proKey != null)
                        {
                            um.IsProKey = true; 
                            continue;
                        }
                        ConfigValueAttribute proValue = attr as ConfigValueAttribute;
                        if (proValue != null)
                        {
                            um.IsProValue = true;
                            continue;
                        }
                        ConfigItemsAttribute proObj = attr as ConfigItemsAttribute;
                        if (proObj != null)
                        {
                            //判断主属性是否为空
                            if (ucMap.ProjectInfos == null)
                            {
                                ucMap.ProjectInfos = new List<UniformConfigMap>();
                            }
                            bool isListProp = false;
                            Type actType = p.PropertyType;//实际处理类型
                            // A generic type implementing IEnumerable counts as a collection, and
                            // its first type argument becomes the mapped type; e.g. List<Foo> maps
                            // Foo with isListProp true.
                            if (p.PropertyType.IsGenericType)//记录是否为集合
                            {
                                Type ts = p.PropertyType.GetInterface(typeof(System.Collections.IEnumerable).Name, false);
                                if (ts != null)
                                {
                                    isListProp = true;
                                    actType = p.PropertyType.GenericTypeArguments[0];//取消泛型类型
                                }
                            }
                            //填入数据
                            ucMap.ProjectInfos.Add(DoMap(actType,proObj, p, isListProp));
                            isChildProject = true;
                            continue;
                        }
                    }
                }
                // Child-project properties are kept out of MapInfos so they are not matched
                // against plain items.
                if (isChildProject) { continue; }
                ucMap.MapInfos.Add(um);
            }
            return ucMap;
        }
        #endregion

    }
}
