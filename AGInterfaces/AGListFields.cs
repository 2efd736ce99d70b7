namespace AGInterfaces
{
    /// <summary>
    /// One row of a classic list dataset (trips, stages, entries), filled by the device data
    /// handlers through AddClassicDataEntries and read by the reports, the DBF export and the OLE
    /// server. Names are the dataset's column names: S_ is the start of the row, E_ its end, T1-T4
    /// the tanks, M1-M2 the motors, I1-I8 the sensors.
    /// </summary>
    public class AGListFields
    {
        public int ID { get; set; }
        public int SHIFT_ID { get; set; }
        public string ROUTE_NAME { get; set; }
        public string DRIVER_NAME { get; set; }
        public string DRIVER_ID { get; set; }
        public string IMPL_NAMES { get; set; }
        public string IMPL_IDS { get; set; }

        public int S_TYPE { get; set; }
        public string S_NAME { get; set; }
        public string S_ADDRESS { get; set; }
        public string S_ID { get; set; }
        public string S_CHANNEL { get; set; }
        public string S_PLAN_TIME { get; set; }
        public string S_REAL_TIME { get; set; }
        public string S_REG_TIME { get; set; }

        public int E_TYPE { get; set; }
        public string E_NAME { get; set; }
        public string E_ADDRESS { get; set; }
        public string E_ID { get; set; }
        public string E_CHANNEL { get; set; }
        public string E_PLAN_TIME { get; set; }
        public string E_REAL_TIME { get; set; }
        public string E_REG_TIME { get; set; }

        public double DISTANCE { get; set; }
        public int PARK_CNTR { get; set; }
        public string PLAN_CONT { get; set; }
        public string REAL_CONT { get; set; }
        public string REG_CONT { get; set; }
        public string MOVE_CONT { get; set; }
        public string PARK_CONT { get; set; }
        public double MAX_SPEED { get; set; }
        public double AVER_SPEED { get; set; }

        public double T1_S_LEVEL { get; set; }
        public double T1_E_LEVEL { get; set; }
        public double T2_S_LEVEL { get; set; }
        public double T2_E_LEVEL { get; set; }
        public double T3_S_LEVEL { get; set; }
        public double T3_E_LEVEL { get; set; }
        public double T4_S_LEVEL { get; set; }
        public double T4_E_LEVEL { get; set; }

        public double M1_HOURS { get; set; }
        public double M1_M_HOURS { get; set; }
        public double M1_P_HOURS { get; set; }
        public double M1_FUEL { get; set; }
        public double M2_HOURS { get; set; }
        public double M2_M_HOURS { get; set; }
        public double M2_P_HOURS { get; set; }
        public double M2_FUEL { get; set; }

        public int I1_COUNTER { get; set; }
        public double I1_DISTANCE { get; set; }
        public string I1_CONT { get; set; }
        public int I2_COUNTER { get; set; }
        public double I2_DISTANCE { get; set; }
        public string I2_CONT { get; set; }
        public int I3_COUNTER { get; set; }
        public double I3_DISTANCE { get; set; }
        public string I3_CONT { get; set; }
        public int I4_COUNTER { get; set; }
        public double I4_DISTANCE { get; set; }
        public string I4_CONT { get; set; }
        public int I5_COUNTER { get; set; }
        public double I5_DISTANCE { get; set; }
        public string I5_CONT { get; set; }
        public int I6_COUNTER { get; set; }
        public double I6_DISTANCE { get; set; }
        public string I6_CONT { get; set; }
        public int I7_COUNTER { get; set; }
        public double I7_DISTANCE { get; set; }
        public string I7_CONT { get; set; }
        public int I8_COUNTER { get; set; }
        public double I8_DISTANCE { get; set; }
        public string I8_CONT { get; set; }

        public double TOTL_SQUARE { get; set; }
        public double CMPL_SQUARE { get; set; }
        public double UNCM_SQUARE { get; set; }
        public double OVER_SQUARE { get; set; }
        public int MAX_OVER { get; set; }
    }
}
