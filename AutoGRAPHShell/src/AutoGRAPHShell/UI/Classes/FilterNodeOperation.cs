/*
 * Filters a DevExpress tree list by a search query. GetInstance turns the query into uppercase
 * word combinations and stores them in one shared instance, and the tree list then runs Execute on
 * each node. A node stays visible when any of its cell texts, uppercased, contains any
 * combination; otherwise it is hidden, and a match also shows and expands its direct parent.
 * Because the instance is shared, each GetInstance call replaces the pattern for everyone holding
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace AutoGRAPHShell.UI.Classes
{
    /// <summary>
    /// <para>
    /// Класс-реализация операции фильтрации согласно шаблону описаннаму в MSDN:
    /// "Iterating Through Filtered Nodes": http://msdn.microsoft.com/library/#696CF323-DF27-4461-A90C-C8AEB4FB914B
    /// </para>
    /// </summary>
    public class FilterNodeOperation : TreeListOperation
    {
        static FilterNodeOperation instance;   // Статическая переменная экземпляра класса
        string[] pattern;

        // Закрытый синглтон-конструктор исключает использование
        // нескольких экземпляров функции                       
        FilterNodeOperation() { }

        /// <summary>
        /// Получение единственного экземпляра класса FilterNodeOperation
        /// </summary> 
        public static FilterNodeOperation GetInstance(string pattern)
        {
            if (instance == null)
                    instance = new FilterNodeOperation();
            // The query is uppercased here and cell text is uppercased in SearchPattern, so
            // matching ignores case; a null query throws here.
            instance.pattern = GetPatternArray(pattern.ToUpper());
            return instance;
        }

        /// <summary>
        /// Выполнить операцию <see cref="FilterNodeOperation" /> для указанного узла.
        /// </summary>
        public override void Execute(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            // An empty pattern, from a blank query or one that is entirely in quotes, leaves every
            // node's visibility unchanged.
            if (pattern.Any())
            {
                if (!SearchPattern(node, pattern))
                {
                    node.Visible = false;
                    return;
                }
                node.Visible = true;
                if (node.ParentNode == null)
                    return;
                // Only the immediate parent is shown and expanded, so a match can reveal a parent
                // that did not match itself.
                node.ParentNode.Visible = true;
                node.ParentNode.Expanded = true;
            }
        }

        /// <summary>
        /// Выполнить поиск pattern'а в узле node.
        /// </summary>
        private static bool SearchPattern(DevExpress.XtraTreeList.Nodes.TreeListNode node, string[] Pattern)
        {
            // Every column of the node's tree list is checked, cells with null values are skipped,
            // and the first cell containing any combination ends the search.
            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn column in node.TreeList.Columns)
            {
                var obj = node.GetValue(column);
                if (obj == null)
                    continue;
                if (Pattern.Any(obj.ToString().ToUpper().Contains))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Возвращает массив с сочетаниями слов запроса вне кавычек
        /// </summary>
        private static string[] GetPatternArray(string input)
        {
            // Pieces at even indexes lie outside quotes and pieces at odd indexes are dropped, so
            // A "B C" D yields the words A and D.
            var inputArray = input.Split('"');
            List<string> list = new List<string>();
            for (int i = 0; i < inputArray.Length; i++)
            {
                if (i % 2 == 0)
                {
                    list.AddRange(inputArray[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            int N = list.Count;
            if (N == 0)
                return new string[] { };
            List<string> ret = new List<string>();
            // a[1..k] holds increasing 1-based word indexes for the current combination, where k
            // is its length. Each pass extends the combination with the next word when it can;
            // otherwise it drops the last word and advances the one before it. This yields all
            // 2^N-1 nonempty ordered subsets, for example A, A B, A B C, A C, B, B C, C for three
            // words, and the loop stops when k returns to 0.
            int[] a = new int[N + 1];
            a[0] = 0;
            var k = 0;
            var stringBuilder = new StringBuilder();
            while (true)
            {
                if (a[k] < N)
                {
                    a[k + 1] = a[k] + 1;
                    k++;
                }
                else
                {
                    a[k - 1]++;
                    k--;
                }
                if (k == 0)
                    break;
                for (int i = 1; i < k; i++)
                {
                    stringBuilder.Append(list[a[i] - 1] + " ");
                }
                // The last word is appended without a trailing space.
                stringBuilder.Append(list[a[k] - 1]);
                ret.Add(stringBuilder.ToString());
                stringBuilder.Clear();
            }
            return ret.ToArray();
        }
    }
}
