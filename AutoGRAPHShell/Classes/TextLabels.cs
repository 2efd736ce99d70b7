/// <summary>
/// The texts a device loader shows in its panel, handed over by the online device provider from its
/// translatable strings: Label01 request, 02 response, 03 response retry, 04 no data folder, 05 short
/// request, 06 receiving, 07 disabled, 08 error, 09 connection error, 10 stopped, 11 authentication,
/// 12 no new data, 13 waiting and continuing, 14 invalid file, 15 megabytes, 16 devices locked,
/// 17 no free places.
/// </summary>
public class TextLabels
{
    public string Label01;
    public string Label02;
    public string Label03;
    public string Label04;
    public string Label05;
    public string Label06;
    public string Label07;
    public string Label08;
    public string Label09;
    public string Label10;
    public string Label11;
    public string Label12;
    public string Label13;
    public string Label14;
    public string Label15;
    public string Label16;
    public string Label17;
}
