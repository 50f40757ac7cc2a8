using System.Collections.Generic;

namespace ZendaVik.Utils.ErrorTracker
{
    /// <summary>
    /// Keeps a trail of the steps a conversion has reached, so that after a failure the last
    /// entries show where it stopped.
    /// </summary>
    public class ErrorTrackerBase
    {
        private List<string> trackedErrors = new List<string>();

        /// <summary>
        /// Instances are made through CreateInstance.
        /// </summary>
        protected ErrorTrackerBase()
        {
        }

        /// <summary>
        /// Creates a new tracker with an empty trail.
        /// </summary>
        public static ErrorTrackerBase CreateInstance()
        {
            return new ErrorTrackerBase();
        }

        /// <summary>
        /// Tracks a step inside a function of a source file, e.g. ("PPTtoXMLConverter.cs",
        /// "AddShapeTag()", "End") is kept as "PPTtoXMLConverter.cs: AddShapeTag(): End".
        /// </summary>
        /// <param name="fileName">The source file the step belongs to.</param>
        /// <param name="functionName">The function the step belongs to.</param>
        /// <param name="message">What was reached or what went wrong.</param>
        public void TrackError(string fileName, string functionName, string message)
        {
            TrackError(fileName + ": " + functionName + ": " + message);
        }

        /// <summary>
        /// Tracks a step described by a message only.
        /// </summary>
        /// <param name="message">What was reached or what went wrong.</param>
        public void TrackError(string message)
        {
            trackedErrors.Add(message);
        }
    }
}
