/*
 * Two timers run off the game clock and share the timeFlagStart flag, so each starts its clock on
 * its first call after construction or Reset. GetElapsedTime returns the time since that start
 * less the time spent paused; callers set pauseFlagStart and pauseFlagEnd to mark a pause.
 * CheckTimeCounter answers true once a number of seconds has passed, then starts counting again.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SynapseGaming.LightingSystem.Core;
using SynapseGaming.LightingSystem.Rendering;


namespace Zombominous
{
   public class CheckTime
    {
        public bool timeFlagStart;

        float startTime, endTime;

        TimeSpan startTimeSpan,endTimeSpan;

        public CheckTime()
        {
             timeFlagStart=false;
            startTime = endTime = 0;
        }

       public void Reset()
      { timeFlagStart=false;
       elapsedTime = endTime = startTime=0;

        pauseStarted = pauseFlagStart= pauseFlagEnd=false;
        pauseTimeSpan = startPauseTimeSpan = endPauseTimeSpan = TotalPauseTimeSpan= TimeSpan.Zero;
       }

        public TimeSpan GetElapsedTime()
        {

            if (!timeFlagStart)
            {
                startTimeSpan = Engine.globalUpdateTime.TotalGameTime;
                endTimeSpan = startTimeSpan;
               timeFlagStart = true;
            }

            // A new pause first folds the length of the last pause into the total. For example,
            // with the clock started at 10s, a pause set at 20s and a call at 25s, pauseTimeSpan
            // is 5 and the result is 25 - 10 - 5 = 10s.
            if (pauseFlagStart)
            {
              
                TotalPauseTimeSpan += pauseTimeSpan;
              
                startPauseTimeSpan = Engine.globalUpdateTime.TotalGameTime;
                endPauseTimeSpan = startPauseTimeSpan;
                pauseFlagStart = false;
                pauseStarted = true;
                
            }

            endPauseTimeSpan = Engine.globalUpdateTime.TotalGameTime;

            if (pauseStarted)
            {
                pauseTimeSpan = endPauseTimeSpan - startPauseTimeSpan;
                
            }


            // Ending a pause leaves pauseTimeSpan as it is, so the pause just ended is still
            // subtracted, and it moves into TotalPauseTimeSpan when the next pause starts.
            if (pauseFlagEnd)
            {
                startPauseTimeSpan = TimeSpan.Zero ;
                endPauseTimeSpan = TimeSpan.Zero;
                pauseStarted = false;
                pauseFlagEnd = false;
                
            }


            endTimeSpan = Engine.globalUpdateTime.TotalGameTime;
            return endTimeSpan - startTimeSpan - TotalPauseTimeSpan-pauseTimeSpan;

        }

         public bool pauseFlagStart, pauseFlagEnd,pauseStarted;

        TimeSpan pauseTimeSpan, startPauseTimeSpan, endPauseTimeSpan,TotalPauseTimeSpan;
            
        


      public float elapsedTime;

      public  bool CheckTimeCounter(float  timeRequired)
        {
          if (!timeFlagStart)
          {
              startTime = (float)Engine.globalUpdateTime.TotalGameTime.TotalSeconds;
              endTime = startTime;
              timeFlagStart = true;
          }
         

              endTime = (float)Engine.globalUpdateTime.TotalGameTime.TotalSeconds;
              elapsedTime = endTime - startTime;
              // For example, with a timeRequired of 2 and a first call at 5.0s, a call at 7.1s
              // returns true and clears the flag, so the next call starts a new count.
              if (endTime - startTime >= timeRequired)
              {
                  timeFlagStart = false;
                  elapsedTime = 0;
                  return true;
              }
              else
                  return false;
        }
    }
}
