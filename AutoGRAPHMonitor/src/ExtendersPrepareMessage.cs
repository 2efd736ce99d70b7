using AGInterfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace AutoGRAPHMonitor
{
	/// <summary>
	/// Класс - коллекция расширений для формирования сообщений
	/// </summary>
	public static class ExtendersPrepareMessage
    {
        /// <summary>
        /// Формат даты
        /// </summary>
        private const string DateFormat = "dd.MM.yyyy";

        /// <summary>
        /// Формат времени
        /// </summary>
        private const string TimeFormat = "HH:mm";

        /// <summary>
        /// Формат времени с секундами
        /// </summary>
        private const string TimeSecondsFormat = "HH:mm:ss";

        /// <summary>
        ///  Регулярное выражение для выражений свойств
        /// </summary>
        private static readonly Regex reValue = new Regex(StringCatalog.GetString(5820), RegexOptions.None);

        /// <summary>
        /// Начало выражения свойства
        /// </summary>
        private const string PropertyPrefix = "{property.";

        /// <summary>
        /// Окончание выражения свойства
        /// </summary>
        private const string PropertySuffix = "}";

        /// <summary>
        /// Регулярное выражение для значений параметров
        /// </summary>
        private static readonly Regex reSnapshotValue = new Regex(StringCatalog.GetString(5844), RegexOptions.None);

        /// <summary>
        /// Начало выражения значения
        /// </summary>
        private const string ValuesPrefix = "{values.";

        /// <summary>
        /// Окончание выражения значения
        /// </summary>
        private const string ValuesSuffix = "}";

        /// <summary>
        /// Регулярное выражение для значений
        /// </summary>
        private static readonly Regex reDollar = new Regex(StringCatalog.GetString(5828), RegexOptions.None);

        /// <summary>
        /// Регулярное выражение для разбора значения на части
        /// </summary>
        private static readonly Regex reDollarParts = new Regex(StringCatalog.GetString(5794), RegexOptions.None);

        /// <summary>
        /// Поддерживаемые типы устройств для перепубликации параметров
        /// </summary>
        private static readonly ElementType[] retF = new ElementType[] { ElementType.egsuEth, ElementType.egsuGsm, ElementType.crm, ElementType.egsu485U, ElementType.egsuGsmU };

        /// <summary>
        /// Формирует тело сообщения по шаблону
        /// </summary>
        /// <param name="rule">Правило, запустившее отправку сообщения</param>
        /// <param name="elementInfo">Информация об элементе</param>
        /// <param name="ni">Информация о событии перехода параметра</param>
        /// <param name="ic">Контейнер устройства</param>
        /// <returns>Возвращается тело сообщения на основе шаблона</returns>
        public static PreparedMessage PrepareMessage(this RuleContainer rule, GroupOrElementInfo elementInfo, NotifyInfo ni, ItemContainer ic, string lang = "default")
        {
            // The event time is converted once and reused for every local-time placeholder, while
            // the event-time placeholders keep the raw DTEvent. A value whose Kind is Unspecified
            // is treated as UTC by ToLocalTime and shifted. A value already marked Local stays
            // unchanged.
            var dtLocal = ni.SwitchPoint.DTEvent;
            dtLocal = dtLocal.ToLocalTime();

            string message = rule.Rule.Action.MessageTemplate;
            string subject = rule.Rule.Action.SubjectTemplate;

            // The placeholder dictionary is built once and shared by the subject, body, file name
            // and application data name, so all four see the same values for one event.
            Dictionary<string, string> pd = GetParamDictionary(rule, elementInfo, ni, ic, dtLocal);
           
			//Получаем тему сообщения
			string Subject = ReplaceWithPropertiesDollar(subject, ni.SwitchPoint, rule.shellProvider, ic.Props, pd);

			//Получаем тело сообщения
			string Message = ReplaceWithPropertiesDollar(message, ni.SwitchPoint, rule.shellProvider, ic.Props, pd);

			//Получаем имя файла
			string mailAttachedFileName = rule.Rule.Action.IsFile && !string.IsNullOrEmpty(rule.Rule.Action.FileName) ?
				 ReplaceWithPropertiesDollar(rule.Rule.Action.FileName, ni.SwitchPoint, rule.shellProvider, ic.Props, pd) : "";
			//Получаем имя данных приложения
			string appDataName = rule.Rule.Action.IsAppData && !string.IsNullOrEmpty(rule.Rule.Action.AppDataName) ?
				 ReplaceWithPropertiesDollar(rule.Rule.Action.AppDataName, ni.SwitchPoint, rule.shellProvider, ic.Props, pd) : "";

			//Возвращаем тему, сообщение и имя файла
			return new PreparedMessage(Subject, Message, mailAttachedFileName, appDataName);
		}

		/// <summary>
		/// Merges three snapshot sets and the fixed event fields into one key-to-text map. The
		/// fixed fields are applied last, so on a key clash they overwrite the snapshot entry
		/// rather than throwing. Snapshot entries use Add, so a key repeated across the snapshot
		/// loops raises an exception. The duration entry truncates toward zero and uses 0 when
		/// there is no duration: 90.9 seconds gives "90". Coordinates use the invariant culture, so
		/// the decimal separator does not depend on the server locale.
		/// </summary>
		public static Dictionary<string, string> GetParamDictionary(RuleContainer rule, GroupOrElementInfo elementInfo, NotifyInfo ni, ItemContainer ic, DateTime dtLocal)
		{
			//Формируем основные значения
			var p0 = new Dictionary<string, string>
				{
					{ StringCatalog.GetString(4509), ni.ParmName },
					{ StringCatalog.GetString(4480), ni.ParmCaption }, { StringCatalog.GetString(4520), ni.Value1.Caption },
					{ StringCatalog.GetString(4571), rule.Rule.Condition == SwitchCondition.RangeValIn ? ni.Value2.Caption : "" },
					{ StringCatalog.GetString(4553), ni.ValueCurrent.Caption },
					{ StringCatalog.GetString(4545), ni.ValuePrev.Caption }, { StringCatalog.GetString(4594), dtLocal.ToString(StringCatalog.GetString(4597)) },

					{ StringCatalog.GetString(4576), dtLocal.ToString(StringCatalog.GetString(4123)) }, { StringCatalog.GetString(4125), dtLocal.ToString(StringCatalog.GetString(4105)) },
				
					{ StringCatalog.GetString(4102), ni.SwitchPoint.DTEvent.ToString(StringCatalog.GetString(4597)) },
					{ StringCatalog.GetString(4157), ni.SwitchPoint.DTEvent.ToString(StringCatalog.GetString(4123)) }, { StringCatalog.GetString(4136), ni.SwitchPoint.DTEvent.ToString(StringCatalog.GetString(4105)) },

					{ StringCatalog.GetString(4184), ((int)(ni.SwitchPoint.Duration.HasValue ? ni.SwitchPoint.Duration.Value.TotalSeconds : 0)).ToString() },
					{ StringCatalog.GetString(4175), ni.SwitchPoint.Duration.ToString() },
					{ StringCatalog.GetString(4218), ni.SwitchPoint.Address },
					{ StringCatalog.GetString(4208), ic.Serial.ToString() }, { StringCatalog.GetString(4201), ic.Serial.ToString(StringCatalog.GetString(4251)) },
					{ StringCatalog.GetString(4254), ni.SwitchPoint.Point.latitude.ToString(StringCatalog.GetString(4240), CultureInfo.InvariantCulture) }, { StringCatalog.GetString(4247), ni.SwitchPoint.Point.longitude.ToString(StringCatalog.GetString(4240), CultureInfo.InvariantCulture) },
					{ StringCatalog.GetString(4233), elementInfo.Name ?? "" }, { StringCatalog.GetString(4283), ic.Serial.ToString() },
					{ StringCatalog.GetString(4267), elementInfo?.Parent?.Name ?? "" },
					{ StringCatalog.GetString(4314), elementInfo?.GroupPath ?? "" },
					{ StringCatalog.GetString(4302), elementInfo.GUID.ToString() },
					{ StringCatalog.GetString(4346), (elementInfo?.Parent?.GUID ?? Guid.Empty).ToString() }
				};

			//Формируем дополнительные значения
			var p1 = new Dictionary<string, string>();

			//Значения с момента срабатывания параметра
			foreach (var r in ni.SwitchPoint.SnapshotCurrent.Values)
					p1.Add(StringCatalog.GetString(4328) + r.Key + StringCatalog.GetString(4321), r.Value);

			//Предыдущие значения
			foreach (var r in ni.SwitchPoint.SnapshotPrevious.Values)
					p1.Add(StringCatalog.GetString(4327) + r.Key + StringCatalog.GetString(4321), r.Value);

			//Значения с момента окончания действия заднего фронта состояния параметра
			foreach (var r in ni.SwitchPoint.SnapshotFinal.Values)
					p1.Add(StringCatalog.GetString(5905) + r.Key + StringCatalog.GetString(4321), r.Value);

			//Объединяем с основными значениями
			foreach (var r in p0)
					if (p1.ContainsKey(r.Key))
							p1[r.Key] = r.Value;
					else
							p1.Add(r.Key, r.Value);
			// Every key in the result is substituted by plain text replacement in
			// ReplaceWithPropertiesDollar. Adding a key that is a substring of another key changes
			// what the longer placeholder turns into.
			return p1;
		}

    /// <summary>
    /// Формирует XML-объект из условия сработавшего правила
    /// </summary>
    /// <param name="rule">Правило, запустившее отправку сообщения</param>
    /// <param name="elementInfo">Информация об элементе</param>
    /// <param name="ni">Информация о событии перехода параметра</param>
    /// <param name="ic">Контейнер устройства</param>
    /// <returns>Возвращается XML-объект</returns>
    public static XDocument PrepareObjectXML(this RuleContainer rule, GroupOrElementInfo elementInfo, NotifyInfo ni, ItemContainer ic)
		{
			// Local time feeds the local date and time elements. The event elements below keep
			// DTEvent as stored, so both forms reach the XML consumer.
			var dtLocal = ni.SwitchPoint.DTEvent;
			dtLocal = dtLocal.ToLocalTime();

			//Заполняем данными XML-оболочку
			XDocument xdoc = XDocument.Parse(StringCatalog.GetString(5897));

			//Условие срабатывания правила
			XElement xel = xdoc.Element(StringCatalog.GetString(5947));
			// The element names and their order form the document layout read by receivers. The
			// shell parsed from the catalog template must contain the root element looked up
			// above, otherwise this Add call fails on a null reference.
			xel.Add(

								//Условие
								new XElement(StringCatalog.GetString(5948),
										new XElement(StringCatalog.GetString(5943), ni.ParmName),
										new XElement(StringCatalog.GetString(5933), ni.ParmCaption),
										new XElement(StringCatalog.GetString(5983), ni.Value1.Caption),
										new XElement(StringCatalog.GetString(5969), rule.Rule.Condition == SwitchCondition.RangeValIn ? ni.Value2.Caption : "")
									 ),

								//Значения параметров
								new XElement(StringCatalog.GetString(5983), ni.ValueCurrent.Caption),
								new XElement(StringCatalog.GetString(5961), ni.ValuePrev.Caption),
								new XElement(StringCatalog.GetString(5959), dtLocal.ToString(StringCatalog.GetString(6008))),
								new XElement(StringCatalog.GetString(6007), dtLocal.ToString(StringCatalog.GetString(5992))),
								new XElement(StringCatalog.GetString(5986), dtLocal.ToString(StringCatalog.GetString(6043))),


								new XElement(StringCatalog.GetString(6032), ni.SwitchPoint.DTEvent.ToString(StringCatalog.GetString(6008))),
								new XElement(StringCatalog.GetString(6024), ni.SwitchPoint.DTEvent.ToString(StringCatalog.GetString(5992))),
								new XElement(StringCatalog.GetString(6016), ni.SwitchPoint.DTEvent.ToString(StringCatalog.GetString(6043))),

								new XElement(StringCatalog.GetString(6076), (int)(ni.SwitchPoint.Duration.HasValue ? ni.SwitchPoint.Duration.Value.TotalSeconds : 0)),
								new XElement(StringCatalog.GetString(6060), ni.SwitchPoint.Duration),

								new XElement(StringCatalog.GetString(6053), ni.SwitchPoint.Address),
								new XElement(StringCatalog.GetString(6109), ni.SwitchPoint.Point.latitude),
								new XElement(StringCatalog.GetString(6097), ni.SwitchPoint.Point.longitude),


								new XElement(StringCatalog.GetString(6101), ic.Serial),
								new XElement(StringCatalog.GetString(6092), ic.Serial.ToString(StringCatalog.GetString(6136))),

								new XElement(StringCatalog.GetString(6143),
										new XElement(StringCatalog.GetString(6134), elementInfo.Name ?? ""),
										new XElement(StringCatalog.GetString(6101), ic.Serial),
										new XElement(StringCatalog.GetString(6092), ic.Serial.ToString(StringCatalog.GetString(6136))),
										new XElement(StringCatalog.GetString(6123), elementInfo?.Parent?.Name ?? ""),
										new XElement(StringCatalog.GetString(6125), elementInfo?.GroupPath ?? ""),
										new XElement(StringCatalog.GetString(5659), elementInfo.GUID),
										new XElement(StringCatalog.GetString(5663), elementInfo?.Parent?.GUID ?? Guid.Empty),
										new XElement(StringCatalog.GetString(5655), ic.DeviceCode),
										new XElement(StringCatalog.GetString(5641), ic.IDCAR)),
								new XElement(StringCatalog.GetString(6101), ic.Serial),
								new XElement(StringCatalog.GetString(5641), ic.ElementID),
								new XElement(StringCatalog.GetString(5663), elementInfo?.Parent?.GUID ?? Guid.Empty),



			//Добавление всей цепочки параметров
			PreparePropertiesList(StringCatalog.GetString(5644), StringCatalog.GetString(5983), ni.SwitchPoint.SnapshotCurrent.Values),

								PreparePropertiesList(StringCatalog.GetString(5639), StringCatalog.GetString(5983), ni.SwitchPoint.SnapshotFinal.Values),
								PreparePropertiesList(StringCatalog.GetString(5680), StringCatalog.GetString(5983), ni.SwitchPoint.SnapshotPrevious.Values),

								//Добавление всей цепочки свойств девайса
								PreparePropertiesList(StringCatalog.GetString(5676), StringCatalog.GetString(5723), ic.Props)
		   
				);
			// Each snapshot and the device properties are written as child lists, one child per
			// key, with a key attribute and a value attribute. A null value becomes an empty
			// attribute.
			return xdoc;
		}

        /// <summary>
        /// Вспомогательный метод для сборки списка параметров в XML
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="nodeName">Заголовок узла</param>
        /// <param name="keyName">Заголовок дочернего узла</param>
        /// <param name="properties">Свойства</param>
        /// <returns></returns>
        private static XElement PreparePropertiesList<T>(string nodeName, string keyName, Dictionary<string, T> properties)
			=> new XElement(nodeName, properties.Select(s => new XElement(keyName, new XAttribute(StringCatalog.GetString(5885), s.Key), new XAttribute(StringCatalog.GetString(5878), s.Value != null ? s.Value.ToString() : ""))));

        /// <summary>
        /// Формирует объект для JSON из условия сработавшего правила
        /// </summary>
        /// <param name="rule">Правило, запустившее отправку сообщения</param>
        /// <param name="elementInfo">Информация об элементе</param>
        /// <param name="ni">Информация о событии перехода параметра</param>
        /// <param name="ic">Контейнер устройства</param>
        /// <returns>Возвращается объект</returns>
		public static object PrepareObjectJSON(this RuleContainer rule, GroupOrElementInfo elementInfo, NotifyInfo ni, ItemContainer ic)
		{
			// Local time is computed once. The event fields below format the raw DTEvent, as in
			// the text and XML forms.
			var dtLocal = ni.SwitchPoint.DTEvent;
			dtLocal = dtLocal.ToLocalTime();

			
			// The property names of this anonymous object become the JSON field names, so renaming
			// any of them changes the output contract. Each list becomes an array of n/v pairs in
			// dictionary enumeration order.
			var eventObj = new
			{
				Condition = new
				{
					PropName = ni.ParmName,
					PropCaption = ni.ParmCaption,
					Value1 = ni.Value1.Caption,
					Value2 = rule.Rule.Condition == SwitchCondition.RangeValIn ? ni.Value2.Caption : ""
				},

				//Значения параметров
				ValuesCurrent = ni.ValueCurrent.Caption,
				ValuesPrev  = ni.ValuePrev.Caption, 
				DateTimeLocal = dtLocal.ToString(StringCatalog.GetString(5712)), 
				DateLocal  = dtLocal.ToString(StringCatalog.GetString(5711)), 
				TimeLocal  = dtLocal.ToString(StringCatalog.GetString(5697)),

				DateTimeEvent  = ni.SwitchPoint.DTEvent.ToString(StringCatalog.GetString(5712)),
				DateEvent  = ni.SwitchPoint.DTEvent.ToString(StringCatalog.GetString(5711)),
				TimeEvent = ni.SwitchPoint.DTEvent.ToString(StringCatalog.GetString(5697)), 

				Duration  = (int)(ni.SwitchPoint.Duration.HasValue ? ni.SwitchPoint.Duration.Value.TotalSeconds : 0),
				DurationExec  = ni.SwitchPoint.Duration,

				Address = ni.SwitchPoint.Address, 
				Latitude  = ni.SwitchPoint.Point.latitude,
				Longitude  = ni.SwitchPoint.Point.longitude, 

				Serial  = ic.Serial, 

				Element = new
					{
						ElementName = elementInfo.Name ?? "",
						ElementSerial = ic.Serial, 
						GroupName = elementInfo?.Parent?.Name ?? "",
						GroupPath = elementInfo?.GroupPath ?? "",
						ElementGUID = ic.ElementID.ToString(),
						GroupGUID = (elementInfo?.Parent?.GUID ?? Guid.Empty).ToString(),
						IDC = ic.DeviceCode,
						IDCAR = ic.IDCAR
					},

				//Добавление всей цепочки параметров
				ValuesCurrentList = ni.SwitchPoint.SnapshotCurrent.Values.Select(s => new { n = s.Key, v = s.Value }).ToArray(),

				ValuesFinalList = ni.SwitchPoint.SnapshotFinal.Values.Select(s => new { n = s.Key, v = s.Value }).ToArray(),
				ValuesPreviousList = ni.SwitchPoint.SnapshotPrevious.Values.Select(s => new { n = s.Key, v = s.Value }).ToArray(),

				//Добавление всей цепочки свойств девайса
				DeviceProperty = ic.Props.Select(s => new { n = s.Key, v = s.Value }).ToArray(),
			};
			// The duration is truncated to whole seconds and is 0 when absent. DurationExec keeps
			// the nullable TimeSpan itself.
			return eventObj;
		}

        /// <summary>
        /// Метод замены имен переменных на их значения
        /// </summary>
        /// <param name="source">Сообщение с "заглушками"</param>
        /// <param name="spi">Информация о точке перехода</param>
        /// <param name="shellProvider">Провайдер оболочки</param>
        /// <param name="dicProp">Свойства девайса</param>
        /// <param name="prms">Значения переменных</param>
        /// <returns>Строка с замененными  или не замененными словами</returns>
        private static string ReplaceWithPropertiesDollar(string source, SwitchPointInfo spi, IAutoGRAPHShell shellProvider, Dictionary<string, object> dicProp, Dictionary<string, string> prms)
        {
            //Проверяем строку на пустоту
            if (string.IsNullOrEmpty(source))
                return "";

            //Подстановка значений из снимков состояния параметров
            source = source.ReplaceWithPropertyValues(spi, shellProvider);

            //Подстановка свойств девайса
            source = source.ReplaceWithSpecConstants(
                reValue, StringCatalog.GetString(5790), StringCatalog.GetString(5751), dicProp);

            //Подстановка текущих значений параметров
            source = source.ReplaceWithSpecConstants(
                reSnapshotValue, StringCatalog.GetString(5758), StringCatalog.GetString(5751), spi.SnapshotCurrent.Values);

            //Работа с датой (часовая)
            source = Regex.Replace(source, StringCatalog.GetString(5781), s => double.TryParse(s.Groups[1].Value, System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out double result)
                ? spi.DTEvent.AddHours(result).ToString(StringCatalog.GetString(5864))
                : s.Value);

            //Работа с датой/временем события (часовая)
			source = Regex.Replace(source, StringCatalog.GetString(5749), s =>
				double.TryParse(s.Groups[1].Value, System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out double result)
					? spi.DTEvent.AddHours(result).ToString(StringCatalog.GetString(5863))
					: s.Value);

			//Заменяем параметры
			foreach (var r in prms)
				source = source.Replace(r.Key, r.Value);

            // Steps run in a fixed order: snapshot GUID lookups, device properties, current
            // values, the two hour-offset date forms, then the plain dictionary keys. Text
            // inserted by an earlier step can still be matched by a later step. Values and keys
            // are applied in dictionary enumeration order. An offset is parsed with the invariant
            // culture, so "1.5" adds ninety minutes while "1,5" fails and the placeholder is left
            // as written. The offset applies to DTEvent, not to local time: +3 on a 10:00 event
            // gives 13:00.
            return source;
        }

        /// <summary>
        /// Подставляет значения по шаблону
        /// </summary>
        /// <param name="s">Исходная строка</param>
        /// <param name="re">Регулярное выражение для поиска</param>
        /// <param name="key">Начало выражения</param>
        /// <param name="value">Окончание выражения</param>
        /// <param name="dr">Словарь значений</param>
        /// <returns></returns>
        private static string ReplaceWithSpecConstants<T0>(this string s, Regex re, string key, string value, Dictionary<string, T0> dr)
        {
            // A cheap substring check skips the regex pass when the prefix does not occur at all.
            if (s.Contains(key) == false) return s;

            return re.Replace(s, match =>
            {
                // Group 1 carries the whole placeholder, so the prefix length is cut from the
                // front and the suffix length from the end. For "{property.Speed}" only "Speed" is
                // left as the lookup key.
                var propName = match.Groups[1].Value.Substring(key.Length);
                var propNameUp = propName.Substring(0, propName.Length - value.Length);
                // A missing key and a null value both yield an empty string, so unknown
                // placeholders disappear from the text instead of staying visible.
                if (dr.TryGetValue(propNameUp, out T0 val) && val != null)
                    return val.ToString();
                else
                    return "";
            });
        }

        /// <summary>
        /// Подставляет значения переменных из снимков состояния параметров
        /// </summary>
        /// <param name="source">Исходная строка</param>
        /// <param name="spi">Информация о точке перехода</param>
        /// <param name="shellProvider">Провайдер оболочки</param>
        /// <returns>Строка с подставленными значениями</returns>
        public static string ReplaceWithPropertyValues(this string source, SwitchPointInfo spi, IAutoGRAPHShell shellProvider)
        {
            // Only matches whose inner part splits into kind, parameter name and property name are
            // resolved. Everything else is returned unchanged.
            return reDollar.Replace(source, match =>
            {
                //Разбираем выражение на части
                var matc = reDollarParts.Match(match.Groups[1].Value);
                // Text that fits the outer pattern but not the part pattern is kept verbatim.
                if (!matc.Success)
                    return match.Value;

                // The kind selects the current or the previous snapshot. Any other kind leaves the
                // placeholder as written.
                string kind = matc.Groups[1].Value;

                //Берём значение переменной из переданного состояния параметра
                if (kind == StringCatalog.GetString(5401))
                    return ReplaceWithDollar(spi.SnapshotCurrent, shellProvider, matc.Groups[2].Value, matc.Groups[3].Value);

                //Берём значение переменной из переданного предыдущего состояния параметра
                if (kind == StringCatalog.GetString(5392))
                    return ReplaceWithDollar(spi.SnapshotPrevious, shellProvider, matc.Groups[2].Value, matc.Groups[3].Value);

                // An unrecognized kind returns the original match untouched.
                return match.Value;
            });
        }

        /// <summary>
        /// Метод получения значения переменной из объекта SnapshotParams
        /// </summary>
        /// <param name="snap">Снимок состояния</param>
        /// <param name="shellProvider">Провайдер оболочки</param>
        /// <param name="name">Имя параметра</param>
        /// <param name="regVal">Имя запрашиваемого свойства</param>
        /// <returns></returns>
        private static string ReplaceWithDollar(AGInterfaces.ParametersSnapshotResult snap, AGInterfaces.IAutoGRAPHShell shellProvider, string name, string regVal)
        {
			//Если нет имени, то возвращаем значение по умолчанию
			if (!snap.Raw.TryGetValue(name, out AGInterfaces.MonitorParameterRawValue vr))
				return StringCatalog.GetString(5822);

			//Обрабатываются только идентификаторы
			if (vr.Type != AGInterfaces.ReturnType.GUID && vr.Type != AGInterfaces.ReturnType.QuadroGUID)
				return StringCatalog.GetString(5822);

			// For a quadruple identifier only the first component is used for the lookup.
			Guid g;
			if (vr.Value is AGInterfaces.Quadro<Guid> quadro)
				g = quadro.q1;
			else if (vr.Value is Guid guid)
				g = guid;
			else
				g = Guid.Empty;

			// An empty identifier, or a value of an unexpected runtime type, resolves to an empty
			// string rather than to the catalog default that is returned for a missing or non-GUID
			// parameter.
			if (g == Guid.Empty)
				return "";

			// Device types are tried in the order of retF, and the first type whose GUID map
			// contains the identifier decides which registry is queried.
			ElementType[] automRets = retF;
			int countRet = 0;
			while(countRet < automRets.Length)
			{
				// Only a miss advances the index. A hit returns at once, so the loop ends after at
				// most retF.Length lookups.
				if (!shellProvider.GetElementGuids(automRets[countRet]).TryGetValue(g, out GroupOrElementInfo info))
					countRet++;
				else
				{
					RegistryProperty item = new RegistryProperty(regVal);
					// The property is read into item for the matching device type. A null value
					// gives an empty string.
					shellProvider.PropertiesRegistry.GetProps(automRets[countRet], g, true, item);
					return item.value != null ? item.value.ToString() : "";
				}
			}
			// When no listed device type knows the identifier, the GUID text itself is returned,
			// so the receiver still sees which object was referenced.
			return g.ToString();
        }

    }
}
