namespace AGInterfaces
{
    /// <summary>
    /// The device input a sensor's readings are taken from for taring: the level sensors (the low two bits
    /// pick the value of an LLS record), the frequency inputs (8..15, two to a counter record), the analog
    /// inputs (16, 17) and the CAN values (18..23).
    /// </summary>
    public enum DeviceInput
    {
        LLS_1_1 = 0,
        LLS_1_2 = 1,
        LLS_2_1 = 2,
        LLS_2_2 = 3,
        LLS300_1_1 = 4,
        LLS300_1_2 = 5,
        LLS300_2_1 = 6,
        LLS300_2_2 = 7,
        Sensor2_1 = 8,
        Sensor2_2 = 9,
        Disc4_1 = 10,
        Disc4_2 = 11,
        Temp_1_1 = 12,
        Temp_1_2 = 13,
        Bell_1 = 14,
        Bell_2 = 15,
        Analog0 = 16,
        Analog1 = 17,
        CAN1 = 18,
        CAN2 = 19,
        CAN3 = 20,
        CAN4 = 21,
        CAN5 = 22,
        CAN6 = 23
    }
}
