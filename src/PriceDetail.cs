/*
 * Turns a product's price detail string into four parallel term lists and back. Init parses the
 * string into lists, and the other methods compute prices and rebuild the string from those lists.
 * Init must run first, or the caller must assign all four lists, as the discount editor does;
 * otherwise the lists are null. _priceList, _numList and _discountList always grow together and
 * must stay the same length, but _modelList comes from the model text, so its count can differ.
 */
using System;
using System.Collections.Generic;
using log4net;

namespace ScmClient
{
    /// <summary>
    /// A product's price detail (F_PriceDetail) as one term per part of its model: the body first,
    /// then its accessories. Batch edit and the discount editor of the product dialog read and
    /// write it the same way.
    /// </summary>
    public class PriceDetail
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(BusControl));

        public List<string> _modelList;
        public List<double> _priceList;
        public List<double> _discountList;
        public List<int> _numList;

        public void Init(string model, double marked_Price, string discountString)
        {
            // Model "A+B" gives ["A","B"], and "A++B" gives the same, because empty parts are
            // dropped.
            _modelList = new List<string>(model.Trim().Split(new char[] { '+' }, StringSplitOptions.RemoveEmptyEntries));
            _priceList = new List<double>();
            _discountList = new List<double>();
            _numList = new List<int>();
            
            try
            {
                //公式
                List<string> strs = null;

                if (discountString.Trim().StartsWith("=("))
                {
                    // For "=(100*2*0.8+50*0.9)", the text up to the first ')' without its "=(" is
                    // "100*2*0.8+50*0.9", which splits into two terms. A formula with no ')'
                    // throws here, and the catch below logs it with the lists left empty.
                    strs = new List<string>(discountString.Trim().Substring(0, discountString.Trim().IndexOf(')')).Substring(2).Split(new char[] { '+' }, StringSplitOptions.RemoveEmptyEntries));
                }
                if (strs != null && strs.Count > 0)
                {
                    foreach (string str in strs)
                    {
                        List<string> values = new List<string>(str.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries));
                        // Three or more factors are read as price, count and discount, and any
                        // further factors are ignored. A factor that fails to parse becomes 0.
                        if (values.Count >= 3)
                        {
                            double price = 0;
                            double.TryParse(values[0], out price);
                            this._priceList.Add(price);

                            int num = 0;
                            int.TryParse(values[1], out num);
                            this._numList.Add(num);

                            double discount = 0;
                            double.TryParse(values[2], out discount);
                            this._discountList.Add(discount);
                        }
                        else if (values.Count == 2)
                        {
                            // Two factors are read as price and discount with count 1, so "50*0.9"
                            // gives 50, 1 and 0.9.
                            double price = 0;
                            double.TryParse(values[0], out price);
                            this._priceList.Add(price);

                            this._numList.Add(1);

                            double discount = 0;
                            double.TryParse(values[1], out discount);
                            this._discountList.Add(discount);
                        }
                        else if (values.Count == 1)
                        {
                            // A lone factor is read as the discount on a price of 1, so "0.8"
                            // gives 1, 1 and 0.8.
                            this._priceList.Add(1);
                            this._numList.Add(1);

                            double discount = 0;
                            double.TryParse(values[0], out discount);
                            this._discountList.Add(discount);
                        }
                        else
                        {
                            // A term with no factors, such as "**", gives price 0, count 1 and
                            // discount 0.
                            this._priceList.Add(0);
                            this._numList.Add(1);
                            this._discountList.Add(0);
                        }
                    }
                }
                else
                {
                    if (discountString.Trim().StartsWith("=IF("))
                    {
                        // "=IF(x>1,0.8,0.9,0.85)" splits into four pieces, and the last piece
                        // without ')' leaves "0.85". Any other piece count keeps the whole text,
                        // which then fails to parse and gives discount 0.
                        string[] ifs = discountString.Split(',');
                        if (ifs.Length == 4)
                        {
                            discountString = ifs[3];
                            discountString = discountString.Replace(")", "");
                        }
                    }
                    // A plain discount becomes one term on the given marked price: "0.8" with
                    // price 100 gives 100, 1 and 0.8, and an empty string gives discount 0.
                    this._priceList.Add(marked_Price);
                    this._numList.Add(1);

                    double d = 0;
                    double.TryParse(discountString, out d);
                    this._discountList.Add(d);
                }
            }
            catch (Exception ex)
            {
                // The error is swallowed, so callers get the lists as far as they were filled,
                // possibly empty.
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// The marked price: the sum of price × count.
        /// </summary>
        public double MarkedPrice()
        {
            double sum = 0;
            for (int i = 0; i < _priceList.Count; i++)
            {
                // With the terms 100*2*0.8 and 50*1*0.9, this sums 200+50=250.
                sum += _priceList[i] * _numList[i];
            }
            return sum;
        }

        /// <summary>
        /// The purchase price: the sum of price × count × discount.
        /// </summary>
        public double PurchasePrice()
        {
            double sum = 0;
            for (int i = 0; i < _priceList.Count; i++)
            {
                // The same terms give 160+45=205, so PurchaseDiscount returns 205/250=0.82.
                sum += _priceList[i] * _numList[i] * _discountList[i];
            }
            return sum;
        }

        /// <summary>
        /// Purchase price ÷ marked price, or the body's discount when the marked price is 0.
        /// </summary>
        public double PurchaseDiscount()
        {
            double marked = MarkedPrice();
            return marked == 0 ? _discountList[0] : PurchasePrice() / marked;
        }

        /// <summary>
        /// A plain discount when there is one term with count 1, else the formula
        /// "=(price*count*discount+…)"; Init reads either back to the same terms.
        /// </summary>
        public string DiscountString()
        {
            if (_priceList.Count == 1 && _numList[0] == 1)
            {
                // Init reads this plain form back with the product's own price, not one stored in
                // the string. Two terms give "=(100*2*0.8+50*1*0.9)" below.
                return _discountList[0].ToString();
            }
            List<string> terms = new List<string>();
            for (int i = 0; i < _priceList.Count; i++)
            {
                terms.Add(_priceList[i] + "*" + _numList[i] + "*" + _discountList[i]);
            }
            return "=(" + string.Join("+", terms) + ")";
        }
    }
}
