/*
 * Forwards layer queries to its own Gencom instance: each method calls getFC for the job first and
 * then returns the list from the Gencom method of the same name.
 */
using System.Collections.Generic;

namespace SyvoBex
{
   public class General
    {
        Gencom gen = new Gencom();                
       
        /// <summary>
        /// 获取内层layers;polarity=positive;negative
        /// </summary>
        public List<Matrix> get_inner_layer(string job, string polarity)
        {
            gen.getFC(job);
            return gen.get_inner_layer(job, polarity);
        }

        /// <summary>
        /// 获取外层layers;polarity=positive;negative
        /// </summary>
        public List<Matrix> get_out_layer(string job, string polarity)
        {
            gen.getFC(job);
            return gen.get_out_layer(job,  polarity);
        }
    }
}
