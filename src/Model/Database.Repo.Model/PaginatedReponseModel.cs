/*
 * One page of results: the Items on it, and TotalCount, which counts the matches over all pages.
 */
using System.Collections.Generic;

namespace Database.Repo.Model
{
    public class PaginatedReponseModel<T>
    {
        public List<T> Items { get; set; }
        public int TotalCount { get; set; }
    }
}
