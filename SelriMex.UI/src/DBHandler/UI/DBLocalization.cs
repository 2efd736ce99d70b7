using AGInterfaces;
using System;

namespace DBHandler.UI
{
    /// <summary>
    /// Mapped by column name from CCP_GRAPH.vehicles.
    /// </summary>
    public class DBVehicle
    {
        /// <summary>
        /// Уникальный идентификатор борта
        /// </summary>
        public virtual int ID { get; set; }

        /// <summary>
        /// Борт. Номер
        /// </summary>
        public virtual string VEHICLE_NAME { get; set; }

        /// <summary>
        /// Дата регистрации автомобиля
        /// </summary>
        public virtual DateTime? REG_DATE { get; set; }

        /// <summary>
        /// Дата снятия автомобиля с регистрации
        /// </summary>
        public virtual DateTime? UNREG_DATE { get; set; }

        /// <summary>
        /// GPS трекер автомобиля
        /// </summary>
        public virtual int? TRACKER { get; set; }

        public virtual double? VISIBILITY_RADIUS { get; set; }

        public virtual double? LONGITUDE { get; set; }

        public virtual double? LATITUDE { get; set; }

        public virtual double? ALTITUDE { get; set; }

        /// <summary>
        /// Work day range; nullable when the vehicle has no schedule.
        /// </summary>
        public virtual DayOfWeek? WORK_DAY_FROM { get; set; }

        public virtual DayOfWeek? WORK_DAY_TO { get; set; }

        /// <summary>
        /// Only the time of day of these values is meaningful for a work time window.
        /// </summary>
        public virtual DateTime? WORK_TIME_FROM { get; set; }

        public virtual DateTime? WORK_TIME_TO { get; set; }

        /// <summary>
        /// The vehicle's name, the tracker's serial number, its comment and the phone number of its SIM card.
        /// </summary>
        public virtual string Name { get; set; }

        public virtual int? SERN_PE { get; set; }

        public virtual string Comment_A { get; set; }

        public virtual string SIM_Number { get; set; }
    }

#if false // DBArea stands twice: DBClasses.cs's copy (the fuller) is built
    /// <summary>
    /// Row of CCP_GRAPH.ROUTE_AREA; ID is the key of the areas dictionary, so it must be unique.
    /// </summary>
    public class DBArea
    {
        /// <summary>
        /// Уникальный идентификатор зоны
        /// </summary>
        public virtual int ID { get; set; }

        /// <summary>
        /// Тип зоны
        /// </summary>
        public virtual int? TYPE_ID { get; set; }

        /// <summary>
        /// Тип зоны (описание)
        /// </summary>
        public virtual string TypeName { get; set; }

        /// <summary>
        /// Наименование зоны
        /// </summary>
        public virtual string AREA_NAME { get; set; }
    }
#endif

    public class DBRoute
    {
        /// <summary>
        /// Уникальный идентификатор маршрута
        /// </summary>
        public virtual int ID { get; set; }

        /// <summary>
        /// Неуникальный номер маршрута
        /// </summary>
        public virtual int ROUTE_NUMBER { get; set; }

        /// <summary>
        /// Способ подсчета километража по маршруту
        /// </summary>
        public virtual int COUNTING_METHOD { get; set; }

        /// <summary>
        /// Способ подсчета расхода топлива по маршруту
        /// </summary>
        public virtual int FUEL_COUNTING_METHOD { get; set; }

        /// <summary>
        /// Наименование маршрута
        /// </summary>
        public virtual string Name { get; set; }
    }

#if false // DBRoutePoint stands twice: DBClasses.cs's copy is built (the sync reads its direction, sequence and position fields)
    /// <summary>
    /// Row of CCP_GRAPH.ROUTE_POINTS; the query also selects the commiting period converted to
    /// text.
    /// </summary>
    public class DBRoutePoint
    {
        /// <summary>
        /// Уникальный идентификатор контрольной точки
        /// </summary>
        public virtual int ID { get; set; }

        /// <summary>
        /// Уникальный идентификатор маршрута
        /// </summary>
        public virtual int ROUTE_ID { get; set; }

        /// <summary>
        /// Штрих-код. При сканировании необходимо идентифицировать контрольную точку маршрута
        /// </summary>
        public virtual string BARCODE { get; set; }

        /// <summary>
        /// Порядковый номер контрольной точки
        /// </summary>
        public virtual int ORDER_NO { get; set; }

        /// <summary>
        /// Способ начисления баллов на данном пункте
        /// </summary>
        public virtual int COUNTING_METHOD { get; set; }

        public virtual int EN_COUNTER { get; set; }

        /// <summary>
        /// Стоимость одного балла на данном пункте
        /// </summary>
        public virtual decimal COST_OF_SCORE { get; set; }

        /// <summary>
        /// Интервал между регистрациями. С указанной точностью устройство может регистрировать проезд
        /// </summary>
        public virtual TimeSpan COMMITING_PERIOD { get; set; }

        /// <summary>
        /// Commiting period as a plain number alongside the TimeSpan.
        /// </summary>
        public virtual double COMMITING_PERIOD_ { get; set; }
    }
#endif

#if false // DBRouteStop stands twice: DBClasses.cs's copy (the fuller) is built
    public class DBRouteStop
    {
        /// <summary>
        /// Уникальный идентификатор остановки
        /// </summary>
        public virtual int ID { get; set; }

        /// <summary>
        /// Уникальный идентификатор маршрута
        /// </summary>
        public virtual int ROUTE_ID { get; set; }

        /// <summary>
        /// Уникальный идентификатор события
        /// </summary>
        public virtual int EVENT_ID { get; set; }

        /// <summary>
        /// Порядковый номер зоны остановки
        /// </summary>
        public virtual int? ORDER_NO { get; set; }
    }
#endif

    /// <summary>
    /// Зона остановки
    /// </summary>
    public class DBMapEventRegion
    {
        /// <summary>
        /// Уникальный идентификатор зоны
        /// </summary>
        public virtual int ID { get; set; }

        /// <summary>
        /// Coordinates of one region vertex; vertices of an event are ordered by OrderID.
        /// </summary>
        public virtual double X { get; set; }
        public virtual double Y { get; set; }

        /// <summary>
        /// Порядковый номер
        /// </summary>
        public virtual int OrderID { get; set; }

        /// <summary>
        /// Уникальный идентификатор события
        /// </summary>
        public virtual int EventID { get; set; }
    }

    /// <summary>
    /// Остановка
    /// </summary>
    public class DBMapEventStop
    {
        /// <summary>
        /// Уникальный идентификатор остановки
        /// </summary>
        public virtual int ID { get; set; }

        /// <summary>
        /// Порядковый номер точки остановки
        /// </summary>
        public virtual int POrder { get; set; }

        /// <summary>
        /// Уникальный идентификатор зоны остановки
        /// </summary>
        public virtual int AreaID { get; set; }

        public virtual string AreaName { get; set; }

        public virtual string Name { get; set; }

        public virtual double X { get; set; }

        public virtual double Y { get; set; }

        public virtual double Radius { get; set; }

        public virtual int IDGroupOwner { get; set; }
    }

    /// <summary>
    /// Row of CCP_GRAPH.AREA_INTERSECT; a null End_Date marks a visit that is still open.
    /// </summary>
    public class DBAreaIntersect
    {
        public virtual string Bort_ID { get; set; }

        public virtual int Area_ID { get; set; }

        public virtual int Vehicle_ID { get; set; }

        /// <summary>
        /// Begin_Date together with Bort_ID and Area_ID is what updates and merges match on.
        /// </summary>
        public virtual DateTime Begin_Date { get; set; }

        public virtual DateTime? End_Date { get; set; }
    }

    public class DBVehicleGF
    {
        public virtual DateTime? BEGIN_DATE { get; set; }

        public virtual DateTime? END_DATE { get; set; }

        public virtual Guid GF_ID { get; set; }

        /// <summary>
        /// ID зоны
        /// </summary>
        public virtual int AREA_ID { get; set; }

        public virtual int TP { get; set; }

        public virtual string FirstLocation { get; set; }

        public virtual string LastLocation { get; set; }
    }
}
