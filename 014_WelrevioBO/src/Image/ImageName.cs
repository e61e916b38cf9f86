/*
 * Plain pair of an integer id and a name string.
 */
using System;

namespace Welrevio.BO.Image {
    public class ImageName {

        public int Id { get; set; }
        public String Name { get; set; }
    }
}
