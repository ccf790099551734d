using System;

namespace MelveTor.Tools
{
    /// <summary>
    /// A simple toolset for generating probabilities.
    /// </summary>
    public static class When
    {
        /// <summary>
        /// Executes the specified method 100% of the time.
        /// </summary>
        /// <param name="method">The delegate to evaluate.</param>
        /// <returns>True if the delegate was evaluated.</returns>
        public static bool Always(WhenMethod method)
        {
            // Random.Next(100) is always below 100, so the delegate always runs and true is always
            // returned.
            return Perform(method, 100);
        }

        /// <summary>
        /// Executes the specified method 90% of the time.
        /// </summary>
        /// <param name="method">The delegate to evaluate.</param>
        /// <returns>True if the delegate was evaluated.</returns>
        public static bool Usually(WhenMethod method)
        {
            return Perform(method, 90);
        }

        /// <summary>
        /// Executes the specified method 80% of the time.
        /// </summary>
        /// <param name="method">The delegate to evaluate.</param>
        /// <returns>True if the delegate was evaluated.</returns>
        public static bool Often(WhenMethod method)
        {
            return Perform(method, 80);
        }

        /// <summary>
        /// Executes the specified method 70% of the time.
        /// </summary>
        /// <param name="method">The delegate to evaluate.</param>
        /// <returns>True if the delegate was evaluated.</returns>
        public static bool Alot(WhenMethod method)
        {
            return Perform(method, 70);
        }

        /// <summary>
        /// Executes the specified method 60% of the time.
        /// </summary>
        /// <param name="method">The delegate to evaluate.</param>
        /// <returns>True if the delegate was evaluated.</returns>
        public static bool MajorityOfTheTime(WhenMethod method)
        {
            return Perform(method, 60);
        }

        /// <summary>
        /// Executes the specified method 50% of the time.
        /// </summary>
        /// <param name="method">The delegate to evaluate.</param>
        /// <returns>True if the delegate was evaluated.</returns>
        public static bool HalfOfTheTime(WhenMethod method)
        {
            return Perform(method, 50);
        }

        /// <summary>
        /// Executes the specified method 40% of the time.
        /// </summary>
        /// <param name="method">The delegate to evaluate.</param>
        /// <returns>True if the delegate was evaluated.</returns>
        public static bool Sometimes(WhenMethod method)
        {
            return Perform(method, 40);
        }

        /// <summary>
        /// Executes the specified method 30% of the time.
        /// </summary>
        /// <param name="method">The delegate to evaluate.</param>
        /// <returns>True if the delegate was evaluated.</returns>
        public static bool Occasionally(WhenMethod method)
        {
            return Perform(method, 30);
        }

        /// <summary>
        /// Executes the specified method 20% of the time.
        /// </summary>
        /// <param name="method">The delegate to evaluate.</param>
        /// <returns>True if the delegate was evaluated.</returns>
        public static bool Rarely(WhenMethod method)
        {
            return Perform(method, 20);
        }

        /// <summary>
        /// Executes the specified method 10% of the time.
        /// </summary>
        /// <param name="method">The delegate to evaluate.</param>
        /// <returns>True if the delegate was evaluated.</returns>
        public static bool HardlyEver(WhenMethod method)
        {
            return Perform(method, 10);
        }

        /// <summary>
        /// Executes the specified method 5% of the time.
        /// </summary>
        /// <param name="method">The delegate to evaluate.</param>
        /// <returns>True if the delegate was evaluated.</returns>
        public static bool OnceInABlueMoon(WhenMethod method)
        {
            // On average runs once in 20 calls.
            return Perform(method, 5);
        }

        /// <summary>
        /// Executes the specified method 0% of the time.
        /// </summary>
        /// <param name="method">The delegate to evaluate.</param>
        /// <returns>False, the delegate will not be evaluated</returns>
        public static bool Never(WhenMethod method)
        {
            // The delegate is never invoked and no random number is drawn.
            return false;
        }

        /// <summary>
        /// Executes the <see cref="WhenMethod"/> with a given probablility.
        /// </summary>
        /// <param name="method">The <see cref="WhenMethod"/> to evaluate.</param>
        /// <param name="probability">The probably of the method being evaluated.</param>
        /// <returns>True if the <see cref="WhenMethod"/> was evaluated.</returns>
        private static bool Perform(WhenMethod method, int probability)
        {
            // Draws a value in 0..99, so the delegate runs for exactly `probability` of the 100
            // outcomes. With 30, draws 0..29 run it and 30..99 skip it.
            int random_number = random.Next(100);

            // With probability 0 this is always taken, and with 100 or more it is never taken.
            if (random_number >= probability)
                return false;

            // Any exception from the delegate propagates to the caller, and true is not returned.
            method();

            return true;
        }

        /// <summary>
        /// A single shared Random instance. System.Random is not thread-safe, so concurrent callers
        /// can corrupt its state.
        /// </summary>
        private static Random random = new Random();
    }
}
