/*
 * Turns a list of filter descriptors, each holding a member name, an operator and a value, into
 * either a LINQ predicate over T or a SQL WHERE fragment built through a LorreviaProvider. Both
 * public entry points send each descriptor through a private per-item switch that pairs each
 * handled FilterOperatorEnum case with one builder call, then join the per-item results with a
 * logical And. An operator outside the handled cases throws
 * FilterOperatorEnumCaseNotHandledException, so a new enum member needs a matching case in both
 * switches.
 */
using System.Linq.Expressions;
using System;
using System.Collections.Generic;
using System.Linq;
using MelveTor.Tools.Expressions;
using MelveTor.Data.SqlClient;
using MelveTor;
using static MelveTor.Web.Dtos.FilterDescriptor.FilterDescriptorExceptions;

namespace MelveTor.Web.Dtos.FilterDescriptor
{
  public static class FilterDescriptorDtoExtensions
  {
    /// <summary>
    /// Gets the query predicate as a lambda expression given a FilterDescriptor
    /// </summary>
    static Expression<Func<T, bool>> ConvertToPredicate<T>(this FilterDescriptorDto filterDescriptorDto)
    {
      // Contains, EndsWith and StartsWith call Value.ToString(), so Value must be non-null for
      // those operators; the comparison operators pass Value on as the raw object.
      switch (filterDescriptorDto.Operator)
      {
        case FilterOperatorEnum.Contains:
          return PredicateBuilder.Contains<T>(filterDescriptorDto.Member, filterDescriptorDto.Value.ToString());

        case FilterOperatorEnum.EndsWith:
          return PredicateBuilder.EndsWith<T>(filterDescriptorDto.Member, filterDescriptorDto.Value.ToString());

        case FilterOperatorEnum.IsEqualTo:
          return PredicateBuilder.Equals<T>(filterDescriptorDto.Member, filterDescriptorDto.Value);

        case FilterOperatorEnum.IsGreaterThan:
          return PredicateBuilder.GreaterThan<T>(filterDescriptorDto.Member, filterDescriptorDto.Value);

        case FilterOperatorEnum.IsGreaterThanOrEqualTo:
          return PredicateBuilder.GreaterThanOrEqual<T>(filterDescriptorDto.Member, filterDescriptorDto.Value);

        case FilterOperatorEnum.IsLessThan:
          return PredicateBuilder.LessThan<T>(filterDescriptorDto.Member, filterDescriptorDto.Value);

        case FilterOperatorEnum.IsLessThanOrEqualTo:
          return PredicateBuilder.LessThanOrEqual<T>(filterDescriptorDto.Member, filterDescriptorDto.Value);

        case FilterOperatorEnum.IsNotEqualTo:
          return PredicateBuilder.NotEquals<T>(filterDescriptorDto.Member, filterDescriptorDto.Value);

        case FilterOperatorEnum.StartsWith:
          return PredicateBuilder.StartsWith<T>(filterDescriptorDto.Member, filterDescriptorDto.Value.ToString());

        default:
          // The message names the unhandled operator value so the missing case can be found.
          throw new FilterOperatorEnumCaseNotHandledException(string.Format("Case for '{0}' in FilterDescriptorDtoExtensions.ConvertToPredicate is unhandled.", filterDescriptorDto.Operator));
      }
    }

    /// <summary>
    /// Builds SQL Where Clause portion
    /// </summary>
    private static string ConvertToWhereClause(this FilterDescriptorDto filterDescriptorDto, LorreviaProvider provider)
    {
      // Follows the predicate switch case by case; the three LIKE cases differ only in the
      // SqlLikeOperator that sets the wildcard placement, and Equal and NotEqual take no trailing
      // argument while the others get null.
      switch (filterDescriptorDto.Operator)
      {
        case FilterOperatorEnum.Contains:
          return provider.DelimitLike(filterDescriptorDto.Member, filterDescriptorDto.Value.ToString(), SqlLikeOperator.Contains, null);

        case FilterOperatorEnum.EndsWith:
          return provider.DelimitLike(filterDescriptorDto.Member, filterDescriptorDto.Value.ToString(), SqlLikeOperator.EndsWith, null);

        case FilterOperatorEnum.IsEqualTo:
          return provider.DelimitEqual(filterDescriptorDto.Member, filterDescriptorDto.Value);

        case FilterOperatorEnum.IsGreaterThan:
          return provider.DelimitGreaterThan(filterDescriptorDto.Member, filterDescriptorDto.Value, null);

        case FilterOperatorEnum.IsGreaterThanOrEqualTo:
          return provider.DelimitGreaterThanOrEqualTo(filterDescriptorDto.Member, filterDescriptorDto.Value, null);

        case FilterOperatorEnum.IsLessThan:
          return provider.DelimitLessThan(filterDescriptorDto.Member, filterDescriptorDto.Value, null);

        case FilterOperatorEnum.IsLessThanOrEqualTo:
          return provider.DelimitLessThanOrEqualTo(filterDescriptorDto.Member, filterDescriptorDto.Value, null);

        case FilterOperatorEnum.IsNotEqualTo:
          return provider.DelimitNotEqual(filterDescriptorDto.Member, filterDescriptorDto.Value);

        case FilterOperatorEnum.StartsWith:
          return provider.DelimitLike(filterDescriptorDto.Member, filterDescriptorDto.Value.ToString(), SqlLikeOperator.StartsWith, null);

        default:
          throw new FilterOperatorEnumCaseNotHandledException(string.Format("Case for '{0}' in FilterDescriptorDtoExtensions.ConvertToWhereClause is unhandled.", filterDescriptorDto.Operator));
      }
    }

    public static string ConvertToWhereClause(this IEnumerable<FilterDescriptorDto> filterDescriptorDtos, LorreviaProvider provider)
    {
      // With no filters the clause is the always-true "1=1", so a caller can place the result
      // after WHERE without checking for an empty list.
      if (!filterDescriptorDtos.Any())
      {
        return "1=1";
      }
      // Each element binds to the private single-descriptor overload; for example, filters on Name
      // and Age yield "<Name fragment> And <Age fragment>" in input order.
      return string.Join(" And ", from filterDescriptorDto in filterDescriptorDtos
                                  select filterDescriptorDto.ConvertToWhereClause(provider));
    }

    /// <summary>
    /// Gets the query predicate as a lambda expression given a collection of FilterDescriptor
    /// </summary>
    public static Expression<Func<T, bool>> ConvertToPredicate<T>(this IEnumerable<FilterDescriptorDto> filterDescriptorDtos)
    {
      // PredicateBuilder.True gives the And chain a starting seed, and an empty list returns that
      // seed unchanged.
      Expression<Func<T, bool>> result = PredicateBuilder.True<T>();

      foreach (var filterDescriptorDto in filterDescriptorDtos)
      {
        // Each descriptor's predicate is appended with And, so all filters must hold together, in
        // enumeration order.
        result = result.And(filterDescriptorDto.ConvertToPredicate<T>());
      }

      return result;
    }
  }
}
