/*
 * Keeps a 4x4 homogeneous transform, starting as identity, which callers build up with Move and
 * the Rotate methods and then apply to arrays of C3zahyo points with Transform. Each build step
 * makes a fresh matrix, multiplies it onto the left of the current one through Multi, and copies
 * the product back into the same object, so the step added last acts last on points. Copyout and
 * Copyin copy element by element, so a built matrix can be saved and restored.
 */
namespace GALDALIA.Lanrorex.fig23{
	
//Matrix操作クラス
public class C4matrix{									
	/// <summary>
	/// Indexed [row,column]. Column 3 holds the translation, and Transform never reads row 3, so
	/// points are taken with w=1 and no divide.
	/// </summary>
	protected double [,]m4x4;					//t=tA*tB*tC; t=m4x4*p=P;tA&tB&tC:translate and rotate matrix
  	public C4matrix(){									       				
	m4x4=new double [4,4];
	m4x4[0,0]=1;m4x4[0,1]=0;m4x4[0,2]=0;m4x4[0,3]=0;
	m4x4[1,0]=0;m4x4[1,1]=1;m4x4[1,2]=0;m4x4[1,3]=0;
	m4x4[2,0]=0;m4x4[2,1]=0;m4x4[2,2]=1;m4x4[2,3]=0;
	m4x4[3,0]=0;m4x4[3,1]=0;m4x4[3,2]=0;m4x4[3,3]=1;
	}
  	/// <summary>
  	/// Resets to identity so the object can be reused for a new chain without reallocating.
  	/// </summary>
  	public void Init(){									       				
	m4x4[0,0]=1;m4x4[0,1]=0;m4x4[0,2]=0;m4x4[0,3]=0;
	m4x4[1,0]=0;m4x4[1,1]=1;m4x4[1,2]=0;m4x4[1,3]=0;
	m4x4[2,0]=0;m4x4[2,1]=0;m4x4[2,2]=1;m4x4[2,3]=0;
	m4x4[3,0]=0;m4x4[3,1]=0;m4x4[3,2]=0;m4x4[3,3]=1;
	}
  	public C4matrix Copyout(){								//=
	C4matrix m0=new C4matrix();									//Matrix
	for(int i=0;i<4;i++){
		for(int j=0;j<4;j++){		m0.m4x4[i,j]=this.m4x4[i,j];		}
	}
    return m0;
  }
  	public void Copyin(C4matrix mt){						//=
	for(int  i=0;i<4;i++){
		for(int  j=0;j<4;j++){		this.m4x4[i,j]=mt.m4x4[i,j];		}
	}
  }
  	/// <summary>
  	/// Returns mtin·this, not this·mtin: entry [m,l] sums mtin[m,n]*this[n,l]. Neither operand is
  	/// changed.
  	/// </summary>
  	public C4matrix Multi(C4matrix mtin){					//x
		C4matrix mt=new C4matrix();
		for(int l=0;l<4;l++){
  			for(int m=0;m<4;m++){
				double r=0;	
				for(int n=0;n<4;n++){
					r+=this.m4x4[n,l]*mtin.m4x4[m,n];
				}
				mt.m4x4[m,l]=r;
  			}
		}
		return mt;
  }
  	public void Move(double x,double y,double z){				//Move
	C4matrix mt=new C4matrix();
	mt.m4x4[0,0]=1;mt.m4x4[0,1]=0;mt.m4x4[0,2]=0;mt.m4x4[0,3]=x;
	mt.m4x4[1,0]=0;mt.m4x4[1,1]=1;mt.m4x4[1,2]=0;mt.m4x4[1,3]=y;
	mt.m4x4[2,0]=0;mt.m4x4[2,1]=0;mt.m4x4[2,2]=1;mt.m4x4[2,3]=z;
	mt.m4x4[3,0]=0;mt.m4x4[3,1]=0;mt.m4x4[3,2]=0;mt.m4x4[3,3]=1;
	// Because Multi puts mt on the left, a translation added after rotations shifts the already
	// rotated points.
	C4matrix m0=this.Multi(mt);
	this.Copyin(m0);
  }
  	public void RotateZ(double rad){						// Z‰ñ“]
	C4matrix mt=new C4matrix();
	double cr=System.Math.Cos(rad);double sr=System.Math.Sin(rad);
	// With rad=π/2 this maps (1,0,0) to (0,-1,0).
	mt.m4x4[0,0]=cr;mt.m4x4[0,1]=sr;mt.m4x4[0,2]=0;mt.m4x4[0,3]=0;
	mt.m4x4[1,0]=-sr;mt.m4x4[1,1]=cr;mt.m4x4[1,2]=0;mt.m4x4[1,3]=0;
	mt.m4x4[2,0]=0;mt.m4x4[2,1]=0;mt.m4x4[2,2]=1;mt.m4x4[2,3]=0;
	mt.m4x4[3,0]=0;mt.m4x4[3,1]=0;mt.m4x4[3,2]=0;mt.m4x4[3,3]=1;
	C4matrix m0=this.Multi(mt);
	this.Copyin(m0);
  }
  	public void RotateY(double rad){
	C4matrix mt=new C4matrix();
	double cr=System.Math.Cos(rad);double sr=System.Math.Sin(rad);
	mt.m4x4[0,0]=cr;mt.m4x4[0,1]=0;mt.m4x4[0,2]=sr;mt.m4x4[0,3]=0;
	mt.m4x4[1,0]=0;mt.m4x4[1,1]=1;mt.m4x4[1,2]=0;mt.m4x4[1,3]=0;
	mt.m4x4[2,0]=-sr;mt.m4x4[2,1]=0;mt.m4x4[2,2]=cr;mt.m4x4[2,3]=0;
	mt.m4x4[3,0]=0;mt.m4x4[3,1]=0;mt.m4x4[3,2]=0;mt.m4x4[3,3]=1;
	C4matrix m0=this.Multi(mt);
	this.Copyin(m0);
  }
  	public void RotateX(double rad){
	C4matrix mt=new C4matrix();
	double cr=System.Math.Cos(rad);double sr=System.Math.Sin(rad);
	mt.m4x4[0,0]=1;mt.m4x4[0,1]=0;mt.m4x4[0,2]=0;mt.m4x4[0,3]=0;
	mt.m4x4[1,0]=0;mt.m4x4[1,1]=cr;mt.m4x4[1,2]=-sr;mt.m4x4[1,3]=0;
	mt.m4x4[2,0]=0;mt.m4x4[2,1]=sr;mt.m4x4[2,2]=cr;mt.m4x4[2,3]=0;
	mt.m4x4[3,0]=0;mt.m4x4[3,1]=0;mt.m4x4[3,2]=0;mt.m4x4[3,3]=1;
	C4matrix m0=this.Multi(mt);
	this.Copyin(m0);
  }
  	/// <summary>
  	/// Su must not exceed either array's length, and every Pout element must already exist. Pin and
  	/// Pout should be different arrays, since each output coordinate reads all three input ones.
  	/// </summary>
  	public void Transform(int Su,C3zahyo []Pin,ref C3zahyo []Pout){					//Transform
	for(int i=0;i<Su;i++){
		Pout[i].Xp=Pin[i].Xp*m4x4[0,0]+Pin[i].Yp*m4x4[0,1]+Pin[i].Zp*m4x4[0,2]+m4x4[0,3];
		Pout[i].Yp=Pin[i].Xp*m4x4[1,0]+Pin[i].Yp*m4x4[1,1]+Pin[i].Zp*m4x4[1,2]+m4x4[1,3];
		Pout[i].Zp=Pin[i].Xp*m4x4[2,0]+Pin[i].Yp*m4x4[2,1]+Pin[i].Zp*m4x4[2,2]+m4x4[2,3];
	}
 }
  	public void Transform(int Su,ref C3zahyo []P){					//Transform
	for(int i=0;i<Su;i++){
		// Temporaries hold the new coordinates until all three are computed. Writing Xp first
		// would feed the moved x into Yp and Zp.
		double xp=P[i].Xp*m4x4[0,0]+P[i].Yp*m4x4[0,1]+P[i].Zp*m4x4[0,2]+m4x4[0,3];
		double yp=P[i].Xp*m4x4[1,0]+P[i].Yp*m4x4[1,1]+P[i].Zp*m4x4[1,2]+m4x4[1,3];
		double zp=P[i].Xp*m4x4[2,0]+P[i].Yp*m4x4[2,1]+P[i].Zp*m4x4[2,2]+m4x4[2,3];
		P[i].Xp=xp;
		P[i].Yp=yp;
		P[i].Zp=zp;
	}
 }
}
}
