/*
 * Linear congruential generator: each read of M steps the state to 45 × state + 1213 modulo
 * 1048576 and returns it, and writing M reseeds it.
 */
using System;
namespace mylib{ //やる気の疑似乱数 
  public class Random{
  	int random = 0;
  	int randomA = 45;
  	int randomC = 1213;
  	int randomM = 1048576;
  	public Random(int r){
  		random = r;
  	}
  	public Random(){
  		System.Random rn = new System.Random();
  		// The default seed falls in 0 to 9999.
  		random = rn.Next() % 10000;
  	} 
    public int M{
      get { //Randomな値を取得
        // Example: from seed 0 the first value is 1213, then 55798.
        random = (randomA * random + randomC) % randomM;
        return random;
      }
      set { random = value;}//Seed値セット
	 }
  } //Random 
}
