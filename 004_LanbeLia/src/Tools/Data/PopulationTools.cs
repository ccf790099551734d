/*
 * Reports whether a population value falls in the inclusive range 0 to 5.
 */
namespace LanbeLia.Tools.Data
{
  public static class PopulationTools
  {
    public static bool IsSystemPopulation(int populationValue)
    {
      if (populationValue >= 0 && populationValue <= 5)
      {
        return true;
      }
      return false;
    }
  }
}
