/*
 * Callback type that tests the DataArrays entry at an index and returns a bool.
 */
using AGInterfaces;
namespace AutoGRAPHMonitor
{
    public delegate bool ValidatorDelegate(DataArrays arr, int index); // デリゲート型を宣言
}
