/*
 * Returns a new list of each item's Clone() result, leaving the source list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Description_Aggregator
{
  public static class Extensions
  {
    public static List<T> Clone<T>(this List<T> listToClone) where T : ICloneable
    {
      return listToClone.Select(item => (T)item.Clone()).ToList();
    }
  } // end Extensions
} // end namespace
