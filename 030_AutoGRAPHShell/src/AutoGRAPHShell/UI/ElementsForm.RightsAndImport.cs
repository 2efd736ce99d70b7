using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using AGInterfaces;
using AutoGRAPHShell.UI.Classes;
using CommonFields = AutoGRAPHShell.Classes.GlobalSettings.CommonFields;


namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Панель "Объекты".
    /// </summary>
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Генерирует каноническое название папки для сохранения профиля задачи, объекта, КТИ или группы.
        /// </summary>
        /// <param name="type">Тип контейнера (папки).</param>
        private string GetTypeCaption(GroupNodeType type)
        {
            switch (type)
            {
                default:
                    return CommonFields.str_Group;

                case GroupNodeType.Element:
                    switch (ElementKind)
                    {
                        case ElementType.ETMonitoringObject:
                            return CommonFields.str_MonitoringObject;

                        case ElementType.ETCriticalArea:
                            return CommonFields.str_GeoFence;

                        case ElementType.ETCrew:
                            return CommonFields.str_Driver;

                        case ElementType.ETTrailer:
                            return CommonFields.str_Implement;

                        case ElementType.ETTask:
                            return CommonFields.str_Task;

                        default:
                            return CommonFields.str_MonitoringObject;
                    }
            }
        }



        /// <summary>
        /// Формирует уникальное имя каталога для создаваемого для элемента (задачи, объекта, КТИ и т.п.) системного контейнера.
        /// </summary>
        private string GenerateUniqueNodeName(TreeListNode parentNode, GroupNodeType type)
        {
            // Задаем базовый вариант.
            string folderName = GetTypeCaption(type);

            // Прогоняем проверку на существующие имена.
            // Если такое имя есть, добавляем к нему цифру и проверяем опять.
            // Пока не будет сформирован уникальный вариант (в составе директории).
            for (int i = 1; i < 1000; i++)
            {
                string processedFolderName = folderName + global::StringResolver.Decode("", 60320) + i;
                bool isCollision = false;
                foreach (TreeListNode childNode in parentNode.Nodes)
                {
                    if (GetElementNode(childNode).Name == processedFolderName)
                    {
                        isCollision = true;
                        break;
                    }
                }
                if (!isCollision)
                {
                    return processedFolderName;
                }
            }
            return folderName;
        }



        /// <summary>
        /// Возвращает узел под курсором мыши либо, если в ключе задан бит 4, его родительский узел.
        /// </summary>
        private TreeListNode GetHitNode(TreeList treeList, int whatToGetKey)
        {
            TreeListHitInfo info = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
            if (info.Node == null)
            {
                return null;
            }
            return ((whatToGetKey & 4) != 0) ?
                info.Node.ParentNode : info.Node;
        }





        /// <summary>
        /// Добавление узла выбранного типа.
        /// </summary>
        private void OnGroupTypeItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            AddElementNode((GroupNodeType)Enum.Parse(typeof(GroupNodeType), e.Item.Tag.ToString()));

        }



        /// <summary>
        /// Собирает доступные пользователю роли для выбранного узла.
        /// Для элемента запрашивается его собственная роль,
        /// для группы перебираются все вложенные узлы.
        /// </summary>
        /// <param name="rootNode">Узел, для которого собираются роли.</param>
        private SortedDictionary<string, ServerSecurityInfo> CollectSecurityInfos(ElementTreeViewNode rootNode)
        {
            // Получить список всех подключенных модулей и отыскать поставщиков устройств.
            // Они нам точно нужны все, 
            // так как провайдера не заинтересует, что там в текущем дереве.
            var enabledDeviceProvider = from element in AppStartup.ModuleRegistry.installedModules
                                        where element.Module is IDeviceProvider
                                        select element;

            var devices = enabledDeviceProvider.Cast<Classes.InstalledModule>().ToArray();


            // Объявляем начальные значения.
            SortedDictionary<string, ServerSecurityInfo> result = new SortedDictionary<string, ServerSecurityInfo>();
            ElementTreeViewNode node = rootNode;
            GroupNodeType nodeType;

            // Если узел не задан — ничего не делаем и выходим из метода.
            if (node == null)
            {
                return result;
            }

            nodeType = node.Type;


            // Если текущий узел является элементом — добавляем его в результирующий массив.
            if (nodeType == GroupNodeType.Element)
            {
                ServerSecurityInfo info = adminAccess.GetServerSecurityInfo(node.SerialNo, devices);

                // Если устройство найдено, добавляем его в массив.
                if (info != null)
                {
                    result.Add(info.roleName, info);
                }
            }
            // Если узел является группой — проверяем все вложенные объекты на доступность.
            else if (nodeType == GroupNodeType.Group)
            {

                CollectSecurityInfosRecursive(rootNode, ref result, devices);

            }

            return result;
        }



        /// <summary>
        /// Рекурсивно перебирает все вложенные узлы у переданного и отыскивает узлы элементов.
        /// Опрашивает для них доступные разрешения.
        /// Если вложенных узлов нет, дополняет накопитель базовыми ролями.
        /// </summary>
        /// <param name="rootNode">(ElementTreeViewNode). Узел, относительно которого происходит перебор его вложенных узлов.</param>
        /// <param name="result">(SortedDictionary). По ссылке возвращает список найденных элементов с их разрешениями.</param>
        /// <param name="devices">(InstalledModule[]). Массив поставщиков устройств, для которых нужно навести справки о разрешённых для пользователя командах.</param>
        private void CollectSecurityInfosRecursive(ElementTreeViewNode rootNode, ref SortedDictionary<string, ServerSecurityInfo> result, Classes.InstalledModule[] devices)
        {
            ElementTreeViewNode[] children = GetChildNodes(rootNode).ToArray();
            Int32 i;
            ElementTreeViewNode node;
            if (children.Any() == false)
            {
                MergeSecurityInfos(ref result);
                return;
            }


            ElementTreeViewNode[] childrenArray = children;
            for (i = 0; i < childrenArray.Length; i++)
            {
                node = childrenArray[i];
                GroupNodeType nodeType = node.Type;
                // Если подгруппа — запускаем рекурсивную проверку.
                if (nodeType == GroupNodeType.Group)
                {
                    CollectSecurityInfosRecursive(node, ref result, devices);
                    continue;
                }

                // Если элемент — проверяем его на возможные разрешения и дописываем в аккумулятор.
                if (nodeType == GroupNodeType.Element)
                {
                    // Забираем разрешения элемента.
                    ServerSecurityInfo info = adminAccess.GetServerSecurityInfo(node.SerialNo, devices);
                    if (info == null)
                    {
                        continue;
                    }

                    // Если ключ есть уже в аккумуляторе, сравниваем сохранённое значение с полученным.
                    ServerSecurityInfo existing;
                    if (result.TryGetValue(info.roleName, out existing))
                    {
                        // Если сохранённое значение больше полученного, заменяем его.
                        if (existing.CompareTo(info) > 0)
                        {
                            result[info.roleName] = info;
                        }
                        continue;
                    }

                    // Если роли в коллекции нет, добавляем новую пару.
                    result.Add(info.roleName, info);
                }
            }


        }



        /// <summary>
        /// Преобразует переданный аккумулятор ролей таким образом, чтобы его права были не выше, чем права из списка базовых разрешений.
        /// Отбор результатов происходит так, что информация о роли помещается в контейнер только, если её права не превосходят того, что записано в существующей такой же роли в список базовых разрешений.
        /// </summary>
        private void MergeSecurityInfos(ref SortedDictionary<string, ServerSecurityInfo> manualInfo)
        {
            // Цикл перебирает последовательно элементы из реестра базовых правил. 
            // Если роль есть в ручном контейнере и её рольность превосходит базовую, классифицирует элемент как превосходящий базовый, и назначает вместо него базовый.
            foreach (KeyValuePair<string, ServerSecurityInfo> baseInfoPair in rolesSecurity)
            {
                 ServerSecurityInfo info;
                 string key = baseInfoPair.Key;
                ServerSecurityInfo value = baseInfoPair.Value;
                // Если элемент есть в ручном накопителе…
                if (manualInfo.TryGetValue(key, out info))
                {
                    // Если ручной элемент превосходит базовый, перезаписываем его базовым.
                    if (info.CompareTo(value) > 0)
                    {
                        manualInfo[value.roleName] = value;
                    }
                    continue;
                }

                // Если ключа нет, добавляем его в ручной контейнер.
                manualInfo.Add(value.roleName, value);
            }
        }



        /// <summary>
        /// Возвращает узлы, непосредственно вложенные в переданный.
        /// </summary>
        /// <param name="parentNode">(ElementTreeViewNode). Узел, вложенные узлы которого требуется получить.</param>
        /// <returns>(IEnumerable&lt;ElementTreeViewNode&gt;). Список вложенных узлов.</returns>
        private IEnumerable<ElementTreeViewNode> GetChildNodes(ElementTreeViewNode parentNode)
        {
            return from element in elementNodesById
                   where element.Value.Parent == parentNode
                   select element.Value;
        }



        /// <summary>
        /// Собирает устройства, доступные на серверах поставщиков устройств, и предлагает импортировать их в выбранную папку.
        /// </summary>
        private void RefreshDeviceTree(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Dictionary<string, Dictionary<int, string>> devicesDict = new Dictionary<string, Dictionary<int, string>>();

            // Пробегаем по модулям и в создавшемся списке отыскиваем поставщиков устройств.
            foreach (InstalledModule iModule in AppStartup.ModuleRegistry.installedModules)
            {
                IDeviceProvider deviceProvider = iModule.Module as IDeviceProvider;
                if (deviceProvider == null)
                {
                    continue;
                }

                // Выполняем множественные опросы для серверов всех устройств.
                IDeviceAccessInfo deviceList = deviceProvider.GetDevAccessInfo(iModule.CreateShellProvider(ElementType.ETMonitoringObject));

                // Если провайдер устройств не смог наладить связь с доступными серверами, просто пропускаем его и идём дальше.
                if (deviceList == null)
                {
                    continue;
                }

                // Перебираем все опознанные устройства и строим из них список.
                foreach (var hostPair in deviceList.GetDeviceList())
                {
                    Dictionary<int, string> loadHost = new Dictionary<int, string>();

                    foreach (var deviceNum in hostPair.Value)
                    {
                        TreeListNode deviceNode = elementTree.FindNodeByFieldValue(serialNoColumn.FieldName, deviceNum);
                        if (deviceNode != null)
                        {
                            string deviceName = deviceNode.GetDisplayText(focusedColumn);
                            string deviceModel = deviceNode.GetDisplayText(groupColumn);

                            loadHost[deviceNum] = deviceName + (!string.IsNullOrWhiteSpace(deviceModel) ? global::StringResolver.Decode("", 60931) + deviceModel : null);
                        }
                        else
                        {
                            loadHost[deviceNum] = null;
                        }
                    }
                    devicesDict[hostPair.Key.ToString()] = loadHost;
                }
            }

            TreeListNode targetNode = elementTree.FocusedNode;
            if (GetElementNode(targetNode).Type == GroupNodeType.Element)
            {
                targetNode = targetNode.ParentNode;
            }

            ShowAccessibleDevicesImport(devicesDict, targetNode);
        }



        /// <summary>
        /// Импортирует файлы, выбранные в стандартном диалоге открытия, в выбранную папку.
        /// </summary>
        private void ImportFiles(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TreeListNode currentNode;

            // Если сохранение не выполнено, прерываем процедуру.
            if (!SaveSettings(false, false))
            {
                return;
            }

            // Выполняем формирование фильтра для каждого конкретного добавления элемента (одного элемента).
            switch (ElementKind)
            {
                case ElementType.ETMonitoringObject:
                    openFileDialog.Filter = str_allFiles + global::StringResolver.Decode("", 61674) + str_allSupported + global::StringResolver.Decode("", 60566) + str_VehiclesGroupFiles + global::StringResolver.Decode("", 59066) + str_AtgFiles + global::StringResolver.Decode("", 62907) + str_ExcelWorkbooks + global::StringResolver.Decode("", 59361) + str_AgeFiles + global::StringResolver.Decode("", 58074);
                    break;

                case ElementType.ETCriticalArea:
                    openFileDialog.Filter = str_allFiles + global::StringResolver.Decode("", 61674) + str_allSupported + global::StringResolver.Decode("", 60944) + str_CheckPointsFiles + global::StringResolver.Decode("", 61275) + str_GoogleEarthFiles + global::StringResolver.Decode("", 63183) + str_PLTFiles + global::StringResolver.Decode("", 59465) + str_ExcelWorkbooks + global::StringResolver.Decode("", 59361) + str_AgeFiles + global::StringResolver.Decode("", 58074);
                    break;

                case ElementType.ETCrew:
                    openFileDialog.Filter = str_allFiles + global::StringResolver.Decode("", 61674) + str_allSupported + global::StringResolver.Decode("", 59583) + str_CsvFiles + global::StringResolver.Decode("", 58870) + str_ExcelWorkbooks + global::StringResolver.Decode("", 59361) + str_AgeFiles + global::StringResolver.Decode("", 61174) + str_DDDFiles + global::StringResolver.Decode("", 58435);
                    break;

                case ElementType.ETTrailer:
                    openFileDialog.Filter = str_allFiles + global::StringResolver.Decode("", 61674) + str_allSupported + global::StringResolver.Decode("", 59425) + str_ExcelWorkbooks + global::StringResolver.Decode("", 59361) + str_AgeFiles + global::StringResolver.Decode("", 58074);
                    break;
            }
            openFileDialog.FilterIndex = 2;

            // Если диалоговое окно открытия не было подтверждено, прерываем процедуру.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (openFileDialog.FileNames.Length == 0)
            {
                return;
            }

            // Анализируем выделенный узел. Если он элемент — импортируем в его родительскую папку.
            currentNode = elementTree.FocusedNode;
            if (GetElementNode(currentNode).Type == GroupNodeType.Element)
            {
                currentNode = currentNode.ParentNode;
            }

            ChooseImportSource(openFileDialog.FileNames, currentNode);

        }

    }
}
