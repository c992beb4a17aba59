UPDATE DbVersion SET Major = 10, Minor = 8, Build = 7530;
