/*
 * Turns one SearchItem into a where-clause fragment and its bound value. SearchItem.Init chooses
 * SearchConditionLike for the Like condition and SearchConditionNormal for every other condition.
 * The item then calls SearchFormat for the text and GetSqlParam for the value. Both classes emit
 * "ItemName op @PropName", so PropName doubles as the parameter name that SpecificationContext
 * stores in its parameter dictionary.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    public abstract class SearchConditionTypeBase
    {


        /// <summary>
        /// 指定搜索条件类型格式化
        /// </summary>
        /// <returns></returns>
        public abstract string SearchConditionCategroy();

        /// <summary>
        /// 动态搜索条件格式化
        /// </summary>
        /// <returns></returns>
        public abstract string SearchFormat();

        /// <summary>
        /// 最终能够拼接的sql搜索条件格式化
        /// </summary>
        /// <returns></returns>  
        public abstract string FinalSqlConditionFormat();

        public abstract object GetSqlParam(object enti);
    }

    public class SearchConditionNormal<T> : SearchConditionTypeBase where T : class
    {

        private SearchItem<T> _searchItem;
        public SearchConditionNormal(SearchItem<T> searchItem)
        {
            _searchItem = searchItem;
        }

        /// <summary>
        /// Maps the comparison to its SQL operator; Like, CustomDefine and any other value fall
        /// through to "=".
        /// </summary>
        public override string FinalSqlConditionFormat()
        {
            string condString = "";
            switch (_searchItem.SearchCond)
            {
                case SearchCondition.Equal:
                    condString = "=";
                    break;
                case SearchCondition.Gt:
                    condString = ">";
                    break;
                case SearchCondition.GtAndEqual:
                    condString = ">=";
                    break;
                case SearchCondition.Lt:
                    condString = "<";
                    break;
                case SearchCondition.LtAndEqual:
                    condString = "<=";
                    break;
                case SearchCondition.NotEqual:
                    condString = "<>";
                    break;
                default:
                    condString = "=";
                    break;
            }
            return condString;
        }

        public override string SearchConditionCategroy()
        {
            // Plain comparisons need no value pattern, so the category is empty.
            return "";
        }

        public override string SearchFormat()
        {
            // Example: ItemName "user_name", PropName "UserName" and GtAndEqual give "user_name >=
            // @UserName".
            return _searchItem.ItemName + " " + FinalSqlConditionFormat() + " @" + _searchItem.PropName;
        }

        public override object GetSqlParam(object enti)
        {
            // An argument that is not a T becomes null here and is passed to GetItemVal as null.
            T entityT = enti as T;
            return _searchItem.GetItemVal(entityT);
        }

    }

    public class SearchConditionLike<T> : SearchConditionTypeBase where T : class
    {
        private SearchItem<T> _searchItem;
        public SearchConditionLike(SearchItem<T> searchItem)
        {
            _searchItem = searchItem;
        }
        public override string FinalSqlConditionFormat()
        {
            return "like";
        }

        /// <summary>
        /// Translates ValueFmt, where * marks the value, into a string.Format pattern; an unknown
        /// or null ValueFmt falls back to a prefix match.
        /// </summary>
        public override string SearchConditionCategroy()
        {
            string valFmt;
            switch (_searchItem.ValueFmt)
            {
                case "%*%":
                    valFmt = "%{0}%";
                    break;
                case "*%":
                    valFmt = "{0}%";
                    break;
                case "%*":
                    valFmt = "%{0}";
                    break;
                default:
                    valFmt = "{0}%";
                    break;
            }
            return valFmt;
        }

        public override string SearchFormat()
        {
            return _searchItem.ItemName + " " + FinalSqlConditionFormat() + " @" + _searchItem.PropName;
        }

        public override object GetSqlParam(object enti)
        {
            T entityT = enti as T;
            object val = _searchItem.GetItemVal(entityT);
            // The pattern is applied to the value's text: ValueFmt "%*%" with value "abc" gives
            // "%abc%", while the default gives "abc%".
            return string.Format(this.SearchConditionCategroy(), val.ToString());
        }
    }
}
