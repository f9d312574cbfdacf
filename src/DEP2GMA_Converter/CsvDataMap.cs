using System;

namespace DEP2GMA_Converter
{
    /// <summary>
    /// Column headers of the Depence2/R3 CSV export. getDataFromCSV checks that each of them
    /// exists; GroupType names the column the "Types" groups are made from.
    /// </summary>
    public class CsvDataMap
    {
        public String FixtureID = "Fixture ID";
        public String FixtureType = "Name";
        public String PatchLine = "DMX Line";
        public String PatchAddr = "DMX Address";
        public String PosX = "X Pos";
        public String PosY = "Y Pos";
        public String PosZ = "Z Pos";
        public String RotX = "X Rotation";
        public String RotY = "Y Rotation";
        public String RotZ = "Z Rotation";
        public String GroupType = "Name";
    }
}
