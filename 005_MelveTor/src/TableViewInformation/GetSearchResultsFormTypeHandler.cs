/*
 * Parameterless callback that returns the search results form type.
 */
using System;
using MelveTor.Data.SqlClient;

namespace MelveTor.TableViewInformation
{
    public delegate Type GetSearchResultsFormTypeHandler();
}
