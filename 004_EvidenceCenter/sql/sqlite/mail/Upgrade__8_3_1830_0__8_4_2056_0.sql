UPDATE DbVersion SET Major = 8, Minor = 4, Build = 2056;
