/*
 * Menu entry model with an id, a title and the page type to open.
 */
using System;

namespace FentaRia.Views
{
    public class HomePageMasterMenuItem
    {
        public HomePageMasterMenuItem()
        {
            // TargetType defaults to this class until a caller assigns a page type.
            TargetType = typeof(HomePageMasterMenuItem);
        }
        public int Id { get; set; }
        public string Title { get; set; }
        public Type TargetType { get; set; }
    }
}
