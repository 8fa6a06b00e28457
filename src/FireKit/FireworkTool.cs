/*
 * Converts show times between the "MM:SS:cc" text form and a count of 10 ms ticks. Also shortens
 * program names into a form the device's line protocol can carry.
 */
using System;
using Common;

namespace Fireworks.FireKit
{
    public class FireworkTool
    {
        
        /// <summary>
        /// Megkonvertálja a pergyújtó kód írási idejét a rögzítő írási idejévé
        /// </summary>
        /// <param name="time">"MM:SS:MM"</param>
        /// <returns>Rögzítő kód idő ( MM*6000 + SS*100 + MM ) </returns>
        public static int FireTimeConverter(string time)
        {

            float WriteTime = 10; //ms

            time = time.Trim();

            int MM = 0;
            int SS = 0;
            int MM2 = 0;
            int RetVal = 0;


            // Only the length and the three digit fields are checked, so the characters at
            // positions 2 and 5 may be any separator.
            if (time.Length != 8)
            {
                throw new Exception("Karakter hossz hiba.");
            }

            try
            {
                MM = int.Parse(time.Substring(0, 2));
                SS = int.Parse(time.Substring(3, 2));
                MM2 = int.Parse(time.Substring(6, 2));
            }
            catch
            {
                throw new Exception("Idő formátum hiba.");
            }


            if (MM > 99)
            {
                throw new Exception("Perc nem lehet nagyobb mint 99.");
            }

            if (SS > 59)
            {
                throw new Exception("Másodperc nem lehet nagyobb mint 59.");
            }


            // With 10 ms ticks the factors are 6000, 100 and 1, so "01:30:25" gives 6000 + 3000 +
            // 25 = 9025.
            RetVal = MM * (int)(60000 / WriteTime) + SS * (int)(1000 / WriteTime) + MM2 * 10 / (int)WriteTime;

            return RetVal;

        }

        public static string FireTimeToString(int FireTime)
        {
            // Inverse of FireTimeConverter: 9025 ticks give 90250 ms, then 1 min, 30 s and 250 ms,
            // formatted as "01:30.25".
            int ms = FireTime * 10;
            int sec = ms / 1000;
            int ms2 = ms % 1000;
            int minute = sec / 60;
            int sec2 = sec % 60;

            // "MM:SS.cc", as FireTimeConverter reads it back; the minutes run on past an hour.
            return string.Format("{0:d2}:{1:d2}.{2:d2}", minute, sec2, ms2 / 10);
        }

        public static string FormatProgramName(string ProgramName)
        {
            // The name is cut to 15 characters before spaces are replaced. The underscores keep it
            // one space-free token, since GetMemoryInfo splits replies on spaces.
            if (ProgramName.Length > 15)
            {
                ProgramName = ProgramName.Substring(0,15);
            }

            ProgramName = ProgramName.Replace(' ', '_');

            return StringPlus.RemoveNonASCII(ProgramName);
        }



    }
}
